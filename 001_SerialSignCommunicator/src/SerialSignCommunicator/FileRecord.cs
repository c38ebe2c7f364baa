/*
 * Base for records that send a disk file: the header carries the file's name, size and time, and
 * the CRC covers both the header and the file's contents. Subclasses supply only the record type.
 */
using System.IO;
using System.IO.Ports;
using System.Collections.Generic;
using System.Linq;
using ICSharpCode.SharpZipLib.Checksum;
using SolviTra;

namespace SerialSignCommunicator
{
    abstract class FileRecord : EMCRecord
    {
        private string m_FilePath;
        public string FilePath
        {
            get { return m_FilePath; }
        }

        /// <summary>
        /// ASCII name with one zero byte appended when its length is odd: a.txt (5 bytes) becomes 6
        /// bytes, while NameLength stays 5.
        /// </summary>
        private static byte[] GetBytesFromFilePath(string filePath)
        {
            string filename = Path.GetFileName(filePath);
            byte[] retBytes = System.Text.Encoding.ASCII.GetBytes(filename);
            int zeroLength = 0;

            if (retBytes.Count<byte>() % 2 != 0)
            {
               zeroLength = 1;
            }
            byte[] finalRetBytes = new byte[retBytes.Count<byte>() + zeroLength];
            retBytes.CopyTo(finalRetBytes, 0);
            return finalRetBytes;
        }

        protected FileRecord(string filePath)
            : base(GetBytesFromFilePath(filePath))
        {
            m_FilePath = filePath;
            string filename = Path.GetFileName(filePath);
            // Kept unpadded because UpdateHeader writes this length into the header.
            m_UnpaddedFilename = System.Text.Encoding.ASCII.GetBytes(filename);
        }

        public override uint GetFileTime()
        {
            return EMCRecord.GetFileLastWriteTime(m_FilePath);
        }

        public override uint GetDataLength()
        {
            return EMCRecord.GetFileSize(m_FilePath);
        }

        public override void ReadData(byte[] dataBytes) 
        { 

        }



        /// <summary>
        /// The returned array holds only the header; the CRC is built from its bytes past offset 8
        /// followed by the whole file, read from disk again here.
        /// </summary>
        public override byte[] GetBytes()
        {
            byte[] sendBytes = this.HeaderBytes;

            Crc32 crc32 = new Crc32();
            crc32.Reset();
            GetCRC(crc32, sendBytes);
            EMCRecord.UpdateCRCFromFileBytes(crc32, m_FilePath);
            
            m_CRC = (uint)crc32.Value;

            this.InsertUInt32(m_CRC, sendBytes, 4);

            return sendBytes;
        }
    }
}
