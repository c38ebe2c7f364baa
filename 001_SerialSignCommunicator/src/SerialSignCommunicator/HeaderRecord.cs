/*
 * Holds a header parsed from the sign before its type is known; EMCReceiveRecordFactory copies it
 * into the matching typed record.
 */
using System.IO.Ports;
using ICSharpCode.SharpZipLib.Checksum;

namespace SerialSignCommunicator
{
    public class HeaderRecord : EMCRecord
    {
        public override string ToString()
        {
            return "Header Record";
        }

        public HeaderRecord()
            : base(new byte[0])
        {
            m_FileTime = 0;

        }

        public override EMCRecordType GetRecordType() 
        {
            // Returns the stored type, so rebuilding the header keeps the received type and file
            // time instead of replacing them.
            return this.RecordType;
        }
        public override uint GetFileTime()
        {
            return m_FileTime;
        }

        public override uint GetDataLength()
        {
            return 0;
        }

        public override void ReadData(byte[] dataBytes)
        {

        }

        public override byte[] GetBytes()
        {
            byte[] sendBytes = this.HeaderBytes;

            m_CRC = GetCRC(sendBytes);

            this.InsertUInt32(m_CRC, sendBytes, 4);

            return sendBytes;
        }
    }
}
