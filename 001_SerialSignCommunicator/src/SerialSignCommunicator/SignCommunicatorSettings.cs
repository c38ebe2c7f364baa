/*
 * Writes a default settings XML file to the settings folder, replacing any existing file.
 * SaveDefaultSettings builds a document with a UTF-8 declaration and a
 * SerialSignCommunicatorSettings root element. It adds five text elements through XmlAddNode: baud
 * rate, port name, and the auto-send, debug and multiple-instance flags, with 1 and 0 as flag
 * values. It then saves the document.
 */
using SolviTra.Classes;
using System.IO;
using System.Xml;

namespace SerialSignCommunicator
{
  public class SignCommunicatorSettings
  {
    public static readonly string SettingsFileNameOnly = "SerialSignCommunicatorSettings.xml";
    public static string SettingsFileName
    {
      get
      {
        // The path is rebuilt on every read, so a change in Settings.GetSettingsPath() is picked
        // up each time.
        string fileName = Path.Combine(Settings.GetSettingsPath(), SettingsFileNameOnly);
        return fileName;
      }
    }

    private static void XmlAddNode(
      XmlDocument xmlDocument,
      XmlNode settingsNode,
      string name,
      string value)
    {
      XmlNode node = xmlDocument.CreateElement(name);
      node.AppendChild(xmlDocument.CreateTextNode(value));
      settingsNode.AppendChild(node);
    }

    public static void SaveDefaultSettings()
    {
      string settingsFileName = SettingsFileName;

      XmlDocument xmlDocument = new XmlDocument();

      if (xmlDocument != null)
      {
        XmlNode declarationNode = xmlDocument.CreateXmlDeclaration("1.0", "UTF-8", null);
        xmlDocument.AppendChild(declarationNode);
        XmlNode settingsNode = xmlDocument.CreateElement("SerialSignCommunicatorSettings");
        xmlDocument.AppendChild(settingsNode);

        XmlAddNode(xmlDocument, settingsNode, "BaudRate", "115200");
        XmlAddNode(xmlDocument, settingsNode, "ComPort", "COM7");
        XmlAddNode(xmlDocument, settingsNode, "AutoSend", "1");
        XmlAddNode(xmlDocument, settingsNode, "Debug", "0");
        XmlAddNode(xmlDocument, settingsNode, "AllowMutipleInstances", "0");

        // File.CreateText creates or truncates the file, and the using block closes it even if
        // Save throws.
        using (StreamWriter writer = File.CreateText(settingsFileName))
        {
          xmlDocument.Save(writer);
        }
      }
    }
  }
}
