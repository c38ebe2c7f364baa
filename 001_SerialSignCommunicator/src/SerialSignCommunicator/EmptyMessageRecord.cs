/*
 * Describes a sign-images message by its size, options, tick count and image count in a fixed
 * 1024-byte data block. GetBytes writes the header, width and height as 16-bit values, then three
 * 32-bit values, leaves the rest of the 1024 bytes zero, and stamps the CRC; ReadData reads the
 * same 16 leading bytes of a received block.
 */
using System;
using System.IO.Ports;
using System.Collections.Generic;
using System.Linq;
using ICSharpCode.SharpZipLib.Checksum;
using System.Windows;

namespace SerialSignCommunicator
{
    public class EmptyMessageRecord : EMCRecord
    {
        /// <summary>
        /// Held as a WPF Size of doubles; GetBytes rounds each side to a 16-bit value.
        /// </summary>
        private Size m_MessageSize;
        private UInt32 m_Options;
        private UInt32 m_MessageTicks;
        private UInt32 m_ImageCount;
        

        public override string ToString()
        {
            return "EmptyMessageRecord";
        }

        public Size MessageSize
        {
            get { return m_MessageSize; }
            set { m_MessageSize = value; }
        }

        public EmptyMessageRecord()
            : base(new byte[0])
        {
            m_MessageSize = new Size(10, 10);
            m_Options = 0;
            m_MessageTicks = 0;
            m_ImageCount = 0;
        }

        public override EMCRecordType GetRecordType() 
        {
            return EMCRecordType.SignImages;
        }

        /// <summary>
        /// Taken from the clock each time the header is rebuilt.
        /// </summary>
        public override uint GetFileTime()
        {
            return ConvertToSignTime(DateTime.Now);
        }

        public override uint GetDataLength()
        {
            return 1024;
        }

        public override void ReadData(byte[] dataBytes)
        {
            // dataBytes must start at the data block: width at 0, height at 2, options at 4, ticks
            // at 8, image count at 12.
            int ind = 0;

            m_MessageSize.Width = ReadUInt16(dataBytes, ind);
            ind += 2;
            m_MessageSize.Height = ReadUInt16(dataBytes, ind);
            ind += 2;
            m_Options = ReadUInt32(dataBytes, ind);
            ind += 4;

            m_MessageTicks = ReadUInt32(dataBytes, ind);
            ind += 4;
            m_ImageCount = ReadUInt32(dataBytes, ind);
            ind += 4;
            
        }

        public override byte[] GetBytes()
        {
            byte[] sendRecordBytes = this.HeaderBytes;
            int fullSendLen = sendRecordBytes.Count<byte>();

            byte[] retBytes;

            retBytes = new byte[fullSendLen + GetDataLength()];
            sendRecordBytes.CopyTo(retBytes, 0);

            // Starts two below the header end so the first pre-incremented insert lands on it; the
            // options step is 2 because it follows a 16-bit value, later steps are 4.
            int ind = fullSendLen - 2;

            ushort width = (UInt16)Math.Round(m_MessageSize.Width);
            ushort height = (UInt16)Math.Round(m_MessageSize.Height);

            InsertUInt16(width, retBytes, ind += 2);
            InsertUInt16(height, retBytes, ind += 2);
            InsertUInt32(m_Options, retBytes, ind += 2);
            InsertUInt32(m_MessageTicks, retBytes, ind += 4);
            InsertUInt32(m_ImageCount, retBytes, ind += 4);
            
            m_CRC = GetCRC(retBytes);

            InsertUInt32(m_CRC, retBytes, 4);

            return retBytes;
        }
    }
}
