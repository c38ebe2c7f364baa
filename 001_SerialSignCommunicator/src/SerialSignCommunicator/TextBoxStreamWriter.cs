/*
 * TextWriter that appends every written character to a WPF TextBox by queuing the append on the
 * box's Dispatcher, so the serial background threads can log into the UI.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Controls;

namespace SerialSignCommunicator
{
  public class TextBoxStreamWriter : TextWriter
  {
    public TextBoxStreamWriter(TextBox textBox)
    {
      m_TextBox = textBox;
    }
    /// <summary>
    /// String writes reach this override one character at a time, so each character becomes a
    /// separate BeginInvoke call. BeginInvoke returns without waiting for the append.
    /// </summary>
    public override void Write(char value)
    {
      base.Write(value);

      // When character data is written, append it to the text box.
      m_TextBox.Dispatcher.BeginInvoke(new Action(() =>
      {
        m_TextBox.AppendText(value.ToString());
      }));
    }

    public override Encoding Encoding
    {
      get { return Encoding.UTF8; }
    }

    private TextBox m_TextBox;
  }
}
