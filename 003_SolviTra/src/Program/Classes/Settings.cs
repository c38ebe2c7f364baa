/*
 * Keeps the one configurable value, DatabaseRootCustom, in static state and stores it as
 * Configuration.xml in a SolviTra folder under the user's application data folder. LoadSettings
 * reads the file once per process unless SettingsLoaded is reset. SaveSettings rewrites the whole
 * file from the current static value.
 */
using System;
using System.IO;
using System.Xml;
using SolviTra;

namespace SolviTra.Classes
{
	public class Settings
	{
		public const string SettingsFileName = "Configuration.xml";

		public static string DatabaseRootCustom;

		public static bool SettingsLoaded = false;

		public static string GetSettingsPath()
		{
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SolviTra");
		}

		public static string GetSettingsPathName()
		{
            return Path.Combine(GetSettingsPath(), SettingsFileName);
		}

		public static void LoadSettings()
		{
			string SettingsFile = GetSettingsPathName();

			if (! SettingsLoaded)
			{
				// The flag is set before reading, so a missing file or a failed load is not
				// retried on later calls, and DatabaseRootCustom keeps its current value.
				SettingsLoaded = true;
				XmlDocument SettingsXml = new XmlDocument();
				SettingsXml.XmlResolver = null;
				if ((SettingsXml != null) && File.Exists(SettingsFile))
				{
					Settings settings = new Settings();
					using (StreamReader reader = File.OpenText(SettingsFile))
					{
						SettingsXml.Load(reader);

						XmlNodeList NodeList;

						// Searches the whole document; only the first match is used.
						NodeList = SettingsXml.GetElementsByTagName("DatabaseRootCustom");
						if (NodeList.Count > 0)
						{
							DatabaseRootCustom = NodeList[0].InnerText;
						}
					}
				}
			}
		}

		static private void XmlAddNode(XmlDocument xmlDocument, XmlNode settingsNode, string name, string value)
		{
			// A null value omits the element, so a later load leaves DatabaseRootCustom null; an
			// empty string is written and reads back as "".
			if (value != null)
			{
				XmlNode XmlNode = xmlDocument.CreateElement(name);
				XmlNode.AppendChild(xmlDocument.CreateTextNode(value));
				settingsNode.AppendChild(XmlNode);
			}
		}

		public static void SaveSettings()
		{
			XmlDocument SettingsXml = new XmlDocument();
			if (SettingsXml != null)
			{
				XmlNode xmlDeclarationNode;
				xmlDeclarationNode = SettingsXml.CreateXmlDeclaration("1.0", "UTF-8", null);
				SettingsXml.AppendChild(xmlDeclarationNode);
				XmlNode xmlSettingsNode = SettingsXml.CreateElement("ConfigurationSettings");
				SettingsXml.AppendChild(xmlSettingsNode);

				XmlAddNode(SettingsXml, xmlSettingsNode, "DatabaseRootCustom", DatabaseRootCustom);

				string SettingsFile = GetSettingsPathName();
				// CreateText overwrites any existing file and does not create directories, so the
				// SolviTra folder must already exist.
				using (StreamWriter writer = File.CreateText(SettingsFile))
				{
					SettingsXml.Save(writer);
				}
			}
		}
	}
}
