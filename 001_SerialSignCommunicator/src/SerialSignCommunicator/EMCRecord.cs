/*
 * Defines the wire format shared by every record exchanged with the sign: a 28-byte preheader of
 * seven 32-bit fields, then the filename padded to even length, a 32-bit data length, and the
 * data. To send, a subclass's GetBytes reads HeaderBytes, which first refreshes the fields from
 * the subclass's overrides, appends its own data, then computes a CRC-32 over everything from byte
 * 8 on and writes it at offset 4. To receive, ReadPreheader must run before ReadPostHeader,
 * because the padded name length it stores sizes the filename copy; ReadData then takes the data
 * block. Static helpers give times as seconds since 2000 and look up file sizes and times.
 */
using System.IO;
using System.IO.Ports;
using System.Collections.Generic;
using System.Linq;
using ICSharpCode.SharpZipLib.Checksum;
using System;
using System.Xml;
using SolviTra;


namespace SerialSignCommunicator
{
    public abstract class EMCRecord
    {
        protected uint m_RecordLength;
        /// <summary>
        /// CRC-32 of the serialized record from byte 8 on; set by GetBytes when sending and by
        /// ReadPreheader when receiving.
        /// </summary>
        public uint m_CRC;
        private uint m_Version;
        public uint Version
        {
            get { return m_Version; }
            protected set { m_Version = value; }
        }

        protected uint m_RecordTime;

        protected EMCRecordType m_RecordType;
        public EMCRecordType RecordType
        {
            get { return m_RecordType; } 
            set { m_RecordType = value; }
        }

        protected uint m_FileTime;

        private uint m_NameLength;
        public uint NameLength
        {
            get { return m_NameLength; }
            set { m_NameLength = value; }
        }
        protected uint m_DataLength;
        public uint DataLength
        {
            get { return m_DataLength; }
            set { m_DataLength = value; }
        }

        /// <summary>
        /// Filename bytes as sent, padded to an even length by FileRecord; m_UnpaddedFilename
        /// supplies the length written to the header.
        /// </summary>
        protected byte[] m_Filename;
        protected byte[] m_UnpaddedFilename;

        private uint m_PostHeaderSize;
        public uint PostHeaderSize
        {
            get { return m_PostHeaderSize; }
        }
        public abstract override string ToString();
        public abstract EMCRecordType GetRecordType();

        public readonly int PreHeaderSize = 28;
        public static readonly uint MaxNameLength = 65535;
        public static readonly uint MaxDataLength = 2147483647;

        /// <summary>
        /// Filename arrays are cloned so the two records never share buffers.
        /// </summary>
        public void CopyHeader(EMCRecord destination)
        {
			destination.m_RecordLength = this.m_RecordLength;	
			destination.m_CRC = this.m_CRC;			
			destination.m_Version = this.m_Version;
			destination.m_RecordTime = this.m_RecordTime;
			destination.m_RecordType = this.m_RecordType;    		
			destination.m_FileTime = this.m_FileTime;		
			destination.m_NameLength = this.m_NameLength;
			destination.m_DataLength = this.m_DataLength;		
			destination.m_Filename = (byte[])this.m_Filename.Clone();		
			destination.m_UnpaddedFilename = (byte[])this.m_UnpaddedFilename.Clone();
        }

        protected EMCRecord(byte[] filename)
        {
            m_Filename = filename;
            m_UnpaddedFilename = filename;
            m_Version = 0x10005343;

            m_PostHeaderSize = 0;
        }

        /// <summary>
        /// Sums the preheader, the filename bytes and GetDataLength(): a six-byte name with 100
        /// data bytes gives 28 + 6 + 100 = 134.
        /// </summary>
        public uint GetTotalSize()
        {
            return (uint)(PreHeaderSize + m_Filename.Count<byte>()) + GetDataLength();
        }

        /// <summary>
        /// Skips the record length and CRC slots, so whatever the CRC slot holds never affects the
        /// result; the caller may keep updating the same Crc32, as FileRecord does with the file's
        /// bytes. Arrays shorter than 8 bytes give a negative length and throw.
        /// </summary>
        public void GetCRC(Crc32 crc32, byte[] bytes)
        {
            int destLength = bytes.Count<byte>() - 8;
            byte[] endBytes = new byte[destLength];

            for (int i = 8; i < bytes.Count<byte>(); ++i)
            {
                endBytes[i - 8] = bytes[i];
            }

            crc32.Update(endBytes);
        }

        public uint GetCRC(byte[] bytes)
        {
            Crc32 crc32 = new Crc32();
            crc32.Reset();
            GetCRC(crc32, bytes);
            return (uint)crc32.Value;
        }

        public static uint GetFileSize(string filePath)
        {
            FileInfo info = new FileInfo(filePath);
            long length = info.Length;

            // The header holds 32-bit lengths, so files of 4 GiB or more are rejected.
            if (length > uint.MaxValue)
                throw new FileTooLargeException();

            return (uint)length;
        }

        /// <summary>
        /// For any file other than the scheduler's Messages.xml, returns the FileTime stored for
        /// the message whose FileName matches this file's name; if several match the last wins, and
        /// 0 means none matched. For Messages.xml itself, returns its last write time in sign time,
        /// or 0 if reading it fails.
        /// </summary>
        public static uint GetFileLastWriteTime(string filePath)
        {
            string filename = Path.GetFileName(filePath);
            string xmlFilePath = Common.DatabasePath("Scheduler", "Messages.xml");
            uint returnValue = 0;

            if(!filePath.Equals(xmlFilePath))
            {
                using (StreamReader sr = File.OpenText(xmlFilePath))
                {
                    XmlDocument doc = new XmlDocument();
                    if (doc != null)
                    {
                        doc.Load(sr);
                        XmlElement root = doc.DocumentElement;
                        Messages messages = new Messages(root);
                        if (messages != null)
                        {
                            var msgList = messages.MessageList;
                            foreach (Message msg in msgList)
                            {
                                if (msg.FileName.Equals(filename))
                                {
                                    returnValue = msg.FileTime;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                FileInfo info = new FileInfo(filePath);

                try
                {
                    System.DateTime lastWriteTime = info.LastWriteTime;
                    returnValue = ConvertToSignTime(lastWriteTime);

                }
                catch
                {

                }
            }
            return returnValue;
        }

        /// <summary>
        /// Seconds since 2000-01-01 00:00, rounded: 2000-01-01 00:01:30 gives 90. Times before 2000
        /// give a negative int, which wraps to a large value in the uint cast.
        /// </summary>
        public static uint ConvertToSignTime(DateTime timeToConvert)
        {
            System.DateTime baseDateTime =
                new System.DateTime(2000, 1, 1);
            System.TimeSpan secondsAfter2000 = timeToConvert - baseDateTime;
            int seconds = (int)Math.Round(secondsAfter2000.TotalSeconds);
            return (uint)seconds;
        }

        public static void UpdateCRCFromFileBytes(Crc32 crc32, string filePath)
        {
            using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                if (fs != null)
                {
                    byte[] buffer = new byte[1024];
                    int bytesRead = 0;
                    // Reads 1024-byte chunks so the file is never held whole; the loop ends after
                    // a read returns 0, whose empty segment leaves the CRC unchanged.
                    do
                    {
                        bytesRead = fs.Read(buffer, 0, 1024);
                        crc32.Update(new ArraySegment<byte>(buffer, 0, bytesRead));
                    } while (bytesRead != 0);
                }
            }
        }



        private uint GetTime()
        {
            return ConvertToSignTime(DateTime.Now);
        }

        /// <summary>
        /// Recomputes every header field except CRC and version from the overrides; the name length
        /// written is the unpadded one, while the filename bytes sent are padded.
        /// </summary>
        private void UpdateHeader()
        {
            m_RecordLength = GetTotalSize();
            m_RecordTime = GetTime();
            m_RecordType = GetRecordType();
            m_FileTime = GetFileTime();
            m_NameLength = (uint)m_UnpaddedFilename.Count<byte>();
            m_DataLength = GetDataLength();
        }

        public abstract uint GetFileTime();
        public abstract uint GetDataLength();

        protected uint ReadUInt32(byte[] bytes, int index)
        {
            return System.BitConverter.ToUInt32(bytes, index);
        }
        protected UInt16 ReadUInt16(byte[] bytes, int index)
        {
            return System.BitConverter.ToUInt16(bytes, index);
        }

        public void ReadPreheader(byte[] bytes)
        {
            m_RecordLength = ReadUInt32(bytes, 0);
            m_CRC = ReadUInt32(bytes, 4);
            m_Version = ReadUInt32(bytes, 8);
            m_RecordTime = ReadUInt32(bytes, 12);
            uint recordType = ReadUInt32(bytes, 16);
            m_RecordType = (EMCRecordType)recordType;
            m_FileTime = ReadUInt32(bytes, 20);
            m_NameLength = ReadUInt32(bytes, 24);

            // Rounds odd lengths up to cover the padding byte sent after the name: 7 becomes 8,
            // giving a post-header of 12 bytes.
            if (m_NameLength % 2 != 0)
                ++m_NameLength;


            m_PostHeaderSize = m_NameLength + 4;
        }

        /// <summary>
        /// bytes must start right after the preheader; the data length is read just after the
        /// padded filename.
        /// </summary>
        public void ReadPostHeader(byte[] bytes)
        {
            int i = 0;

            m_Filename = new byte[m_NameLength];
            for (i = 0; i < m_Filename.Count<byte>(); ++i)
            {
                m_Filename[i] = bytes[i];
            }

            m_DataLength = ReadUInt32(bytes, i);
        }

        public abstract void ReadData(byte[] dataBytes);

        public abstract byte[] GetBytes();

        /// <summary>
        /// Builds preheader, filename and data length but no data; the CRC slot still holds the
        /// previous m_CRC, so callers compute the CRC on their final buffer and write it at offset
        /// 4.
        /// </summary>
        protected byte[] HeaderBytes
        {
            get
            {
                UpdateHeader();

                byte[] sendPostHeaderBytes = new byte[PreHeaderSize];
                int ind = -4;

                InsertUInt32(m_RecordLength, sendPostHeaderBytes, ind += 4);
                InsertUInt32(m_CRC, sendPostHeaderBytes, ind += 4);
                InsertUInt32(m_Version, sendPostHeaderBytes, ind += 4);
                InsertUInt32(m_RecordTime, sendPostHeaderBytes, ind += 4);
                InsertUInt32((uint)m_RecordType, sendPostHeaderBytes, ind += 4);
                InsertUInt32(m_FileTime, sendPostHeaderBytes, ind += 4);
                InsertUInt32(m_NameLength, sendPostHeaderBytes, ind += 4);

                ind = 0;

                m_PostHeaderSize = (uint)(m_Filename.Count<byte>() + 4);  //filename plus dataLength
                byte[] sendRecordBytes = new byte[m_PostHeaderSize];
                int i = 0;
                for (i = 0; i < m_Filename.Count<byte>(); ++i)
                {
                    sendRecordBytes[i] = m_Filename[i];
                }

                InsertUInt32(m_DataLength, sendRecordBytes, i);

                byte[] retBytes = new byte[PreHeaderSize + m_PostHeaderSize];
                sendPostHeaderBytes.CopyTo(retBytes, 0);
                sendRecordBytes.CopyTo(retBytes, sendPostHeaderBytes.Count<byte>());

                return retBytes;
            }
        }

        protected void InsertUInt16(UInt16 value, byte[] bytes, int index)
        {
            byte[] valueBytes = System.BitConverter.GetBytes(value);
            valueBytes.CopyTo(bytes, index);
        }

        /// <summary>
        /// Writes in the machine's byte order via BitConverter; the target must have room for four
        /// bytes at index.
        /// </summary>
        protected void InsertUInt32(uint value, byte[] bytes, int index)
        {
            byte[] valueBytes = System.BitConverter.GetBytes(value);
            valueBytes.CopyTo(bytes, index);
        }
    }

    /// <summary>
    /// Base for records with no filename and no data: their bytes are the 28-byte preheader plus a
    /// zero 4-byte data length, 32 in all, with the CRC filled in.
    /// </summary>
    public abstract class BlankReceivedRecord : EMCRecord
    {
        protected BlankReceivedRecord()
            : base(new byte[0])
        {

        }

        public override uint GetFileTime()
        {
            return 0;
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
