/*
 * List entry for a file to send: shows the file's name as text and keeps its full path and its
 * length, read once from disk when the item is built. SetInvalid marks the entry by turning its
 * background red.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.IO;

namespace SerialSignCommunicator
{
    class SendFileListItem : TextBlock
    {

        private string m_FilePath;
        public string FilePath
        {
            get { return m_FilePath; }
        }
        private long m_FileLength;

        public long FileLength
        {
            get { return m_FileLength; }
            set { m_FileLength = value; }
        }

        public SendFileListItem(string filePath)
            : base()
        {
            m_FilePath = filePath;
            Text = Path.GetFileName(filePath);

            FileInfo fi = new FileInfo(filePath);
            m_FileLength = fi.Length;
        }
        public void SetInvalid()
        {
            Background = Brushes.Red;
        }
    }
}
