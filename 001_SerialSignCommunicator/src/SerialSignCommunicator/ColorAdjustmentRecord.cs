/*
 * Carries the sign's colour settings as eight 16-bit values in a fixed 32-byte data block after
 * the header. GetBytes writes the header, then the values in field order, then ten zero bytes, and
 * stamps the CRC last; ReadData reads the same eight values back from a received data block.
 */
using System;
using System.IO.Ports;
using System.Collections.Generic;
using System.Linq;
using ICSharpCode.SharpZipLib.Checksum;

namespace SerialSignCommunicator
{
    class ColorAdjustmentRecord : EMCRecord
    {
        public UInt16 Function;
        public UInt16 Intensity;
        public UInt16 MaxRed;
        public UInt16 MaxGreen;
        public UInt16 MaxBlue;

        public UInt16 RedGamma;
        public UInt16 GreenGamma;
        public UInt16 BlueGamma;

        /// <summary>
        /// Ten zero bytes written after the eight values; ReadData never fills them.
        /// </summary>
        private byte[] Unused;

        public override string ToString()
        {
            return "Color Adjustment";
        }

        public ColorAdjustmentRecord()
            : base(new byte[0])
        {
            Unused = new byte[10];
            for (int i = 0; i < Unused.Count<byte>(); ++i)
            {
                Unused[i] = 0;
            }
            Function = 0;
            Intensity = 0;
            MaxRed = 0;
            MaxGreen = 0;
            MaxBlue = 0;

            RedGamma = 0;
            GreenGamma = 0;
            BlueGamma = 0;
            
        }

        public override byte[] GetBytes()
        {
            byte[] sendRecordBytes = this.HeaderBytes;
            int fullSendLen = sendRecordBytes.Count<byte>();

            byte[] retBytes = new byte[32 + fullSendLen]; //32 is size of colorAdjustment data (function, intensity, etc.)
            sendRecordBytes.CopyTo(retBytes, 0);

            // Starts two below the header end because each insert pre-increments by 2, so Function
            // lands right after the header; the eight values take 16 bytes, Unused the next 10,
            // and the last 6 of the 32 stay zero.
            int ind = fullSendLen - 2;

            InsertUInt16(Function, retBytes, ind += 2);
            InsertUInt16(Intensity, retBytes, ind += 2);
            InsertUInt16(MaxRed, retBytes, ind += 2);
            InsertUInt16(MaxGreen, retBytes, ind += 2);
            InsertUInt16(MaxBlue, retBytes, ind += 2);
            InsertUInt16(RedGamma, retBytes, ind += 2);
            InsertUInt16(GreenGamma, retBytes, ind += 2);
            InsertUInt16(BlueGamma, retBytes, ind += 2);
            Unused.CopyTo(retBytes, ind += 2);

            // Computed only once all data is in place, since the CRC covers every byte from offset
            // 8; it then overwrites offset 4, where the header held the previous value.
            m_CRC = GetCRC(retBytes);

            InsertUInt32(m_CRC, retBytes, 4);

            return retBytes;
        }
        public override EMCRecordType GetRecordType()
        {
            return EMCRecordType.ColorAdjustment;
        }

        public override uint GetFileTime()
        {
            // Returns a fixed value rather than a file timestamp, since this record has no source
            // file.
            return 0xD3ADB33F;
        }

        public override uint GetDataLength()
        {
            return 32;
        }

        public override void ReadData(byte[] dataBytes)
        {
            // dataBytes must start at the data block: Function is at offset 0 and BlueGamma at 14.
            int ind = -2;
            Function = ReadUInt16(dataBytes, ind += 2);
            Intensity = ReadUInt16(dataBytes, ind += 2);
            MaxRed = ReadUInt16(dataBytes, ind += 2);
            MaxGreen = ReadUInt16(dataBytes, ind += 2);
            MaxBlue = ReadUInt16(dataBytes, ind += 2);
            RedGamma = ReadUInt16(dataBytes, ind += 2);
            GreenGamma = ReadUInt16(dataBytes, ind += 2);
            BlueGamma = ReadUInt16(dataBytes, ind += 2);
        }
    }
}
