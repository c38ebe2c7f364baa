/*
 * Packs a file, or just a record type, into a length-prefixed binary record guarded by a CRC, and
 * parses such records back. After the length and CRC, EncodeRecord writes four version bytes, the
 * record time and the type. File records then add the file time, the padded ASCII name and the
 * length-prefixed data, and DecodeRecord reads the same fields in the same order. Integers go
 * through BinaryWriter and BinaryReader, so each is four little-endian bytes. HeadTail is the
 * shared cutter the Decode helpers use to take bytes off the front of a buffer.
 */
using System;
using System.IO;
using System.Text;

namespace SolviTra
{
    public static class SignRecords
    {
        /// <summary>
        /// Holds the last time code handed out, which keeps RecordTime strictly increasing within
        /// the process.
        /// </summary>
        private static uint m_RecordTime;

        /// <summary>
        /// Uses the current time code unless it is not past the last one, in which case it hands
        /// out last + 1. Two records in second T get T and T + 1, and a third in second T + 1 then
        /// gets T + 2.
        /// </summary>
        private static uint RecordTime
        {
            get
            {
                UInt32 value = GetTimeCode(DateTime.Now);

                if (m_RecordTime < value)
                {
                    m_RecordTime = value;
                }
                else
                {
                    value = ++m_RecordTime;
                }
                return value;
            }
        }

        public static byte[] Append(byte[] array1, byte[] array2)
        {
            byte[] newArray = new byte[array1.Length + array2.Length];

            Array.Copy(array1, 0, newArray, 0, array1.Length);
            Array.Copy(array2, 0, newArray, array1.Length, array2.Length);

            return newArray;
        }

        public static SignRecord CreateRecord(RecordType recType)
        {
            return CreateRecord(recType, null, null, 0);
        }

        /// <summary>
        /// Reads the whole file and stamps it with its last write time as a time code; a missing
        /// file throws.
        /// </summary>
        public static SignRecord CreateRecord(RecordType recType, string filePath)
        {
            string fileName = Path.GetFileName(filePath);
            UInt32 fileTime = GetTimeCode(File.GetLastWriteTime(filePath));

            MemoryStream memStream = Common.LoadMemoryStream(filePath);
            return CreateRecord(recType, memStream.ToArray(), fileName, fileTime);
        }

        private static SignRecord CreateRecord(RecordType recType, byte[] fileData, string fileName, UInt32 fileTime)
        {
            return new SignRecord()
            {
                RecordTime = SignRecords.RecordTime,
                RecordType = recType,
                FileName = fileName,
                FileTime = fileTime,
                FileData = fileData,
            };
        }

        /// <summary>
        /// Writes the encoded record next to the source as filePath + ".sgn", replacing any
        /// existing file, and returns that path.
        /// </summary>
        public static string CreateSignFile(RecordType recType, string filePath)
        {
            SignRecord signRecord = CreateRecord(recType, filePath);
            byte[] buffer = EncodeRecord(signRecord);
            string bufferPath = filePath + ".sgn";

            FileStream fs = new FileStream(bufferPath, System.IO.FileMode.Create, FileAccess.Write);
            fs.Write(buffer, 0, buffer.Length);
            fs.Close();

            return bufferPath;
        }

        /// <summary>
        /// Reads an int from the first four bytes. With remove, the caller's buffer is replaced by
        /// the rest; otherwise it stays as it was. A buffer shorter than four bytes decodes as 0
        /// and is left unchanged.
        /// </summary>
        public static int DecodeInt(ref byte[] buffer, bool remove)
        {
            byte[] intArray = buffer;
            byte[] tmpArray = HeadTail(ref intArray, 4);
            
            if (remove)
            {
                buffer = intArray;
            }

            MemoryStream memStream = new MemoryStream(tmpArray);
            BinaryReader binReader = new BinaryReader(memStream);

            return binReader.ReadInt32();
        }

        public static long DecodeLong(ref byte[] buffer, bool remove)
        {
            byte[] intArray = buffer;
            byte[] tmpArray = HeadTail(ref intArray, 8);

            if (remove)
            {
                buffer = intArray;
            }

            MemoryStream memStream = new MemoryStream(tmpArray);
            BinaryReader binReader = new BinaryReader(memStream);
            
            return binReader.ReadInt64();
        }

        /// <summary>
        /// Returns false on a CRC mismatch without touching signRecord, and true for a short
        /// record. A file record returns true only when the stored data length matches the bytes
        /// left. The record time is read and discarded, and the length prefix is used only to tell
        /// short records from file records.
        /// </summary>
        public static bool DecodeRecord(byte[] buffer, ref SignRecord signRecord)
        {
            byte[] recordArray = buffer;

            int recordLen = DecodeInt(ref recordArray, true);

            UInt32 recordCrc = (UInt32)DecodeInt(ref recordArray, true);
            // The CRC covers everything after the CRC field, which is exactly what EncodeRecord
            // hashed.
            UInt32 calcCrc = Encryption.GetCrcValue(recordArray);
            
            if (recordCrc == calcCrc)
            {
                // Skips the four version bytes without checking them.
                HeadTail(ref recordArray, 4);

                DecodeInt(ref recordArray, true);

                RecordType recType = (RecordType)DecodeInt(ref recordArray, true);
                signRecord.RecordType = recType;
                // A short record holds CRC, version, time and type at four bytes each, so its
                // length is exactly 16; anything longer carries file fields.
                if (recordLen > 16)
                {
                    UInt32 fileTime = (UInt32)DecodeInt(ref recordArray, true);
                    signRecord.FileTime = fileTime;
                    int fileNameLen = DecodeInt(ref recordArray, true);
                    if (fileNameLen > 0)
                    {
                        // A name of 5 characters takes 6 bytes, but only the real length is turned
                        // into text.
                        int fileNameArrayLen = fileNameLen + (fileNameLen % 2); // padded to even length
                        byte[] fileNameArray = HeadTail(ref recordArray, fileNameArrayLen);

                        signRecord.FileName = Encoding.ASCII.GetString(fileNameArray, 0, fileNameLen);
                    }

                    int fileLen = DecodeInt(ref recordArray, true);
                    signRecord.FileData = recordArray;

                    return (fileLen == signRecord.FileData.Length);
                }
                else return true;
            }
            else return false;
        }

        public static string DecodeString(ref byte[] buffer, int length, bool remove)
        {
            byte[] strArray = buffer;
            byte[] tmpArray = HeadTail(ref strArray, length);
            
            if (remove)
            {
                buffer = strArray;
            }

            return Encoding.ASCII.GetString(tmpArray);
        }

        public static byte[] EncodeInt(int value)
        {
            MemoryStream memStream = new MemoryStream(4);
            BinaryWriter binWriter = new BinaryWriter(memStream);
            
            binWriter.Write(value);
            binWriter.Flush();

            return memStream.ToArray();
        }

        public static byte[] EncodeLong(long value)
        {
            MemoryStream memStream = new MemoryStream(8);
            BinaryWriter binWriter = new BinaryWriter(memStream);

            binWriter.Write(value);
            binWriter.Flush();

            return memStream.ToArray();
        }

        /// <summary>
        /// Builds the record from the inside out by prepending fields, then hashes that body and
        /// prepends the CRC and finally the total length. The length counts the CRC but not itself.
        /// </summary>
        public static byte[] EncodeRecord(SignRecord signRecord)
        {
            byte[] recordArray;
            RecordType recType = signRecord.RecordType;

            if (signRecord.FileData == null)
            {
                recordArray = EncodeInt((int)recType);
            }
            else
            {
                string fileName = signRecord.FileName;

                byte[] fileNameLenArray = EncodeInt(fileName.Length);
                byte[] fileNameArray = fileNameLenArray;

                if (fileName.Length > 0)
                {
                    // ASCII gives one byte per character, so fileName.Length is also the byte
                    // count written.
                    fileNameArray = Append(fileNameLenArray, EncodeString(fileName));
                }

                if (fileName.Length % 2 > 0) //Pad to even length with Zero
                {
                    fileNameArray = Append(fileNameArray, new byte[] { 0x00 });
                }

                byte[] fileData = signRecord.FileData;
                byte[] fileDataLen = EncodeInt(fileData.Length);
                byte[] fileArray = Append(fileDataLen, fileData);

                recordArray = Append(fileNameArray, fileArray);
                UInt32 fileTime = signRecord.FileTime;  
                recordArray = Append(EncodeInt((int)fileTime), recordArray);
                recordArray = Append(EncodeInt((int)recType), recordArray);
            }

            UInt32 recordTime = signRecord.RecordTime;
            recordArray = Append(EncodeInt((int)recordTime), recordArray);

            // Two fixed marker bytes, followed by the running program's major and minor version.
            byte[] versionArray = new byte[] { 0x43, 0x53, Versions.Major, Versions.Minor };
            recordArray = Append(versionArray, recordArray);

            UInt32 recordCrc =  Encryption.GetCrcValue(recordArray);
            recordArray = Append(EncodeInt((int)recordCrc), recordArray);
                
            return Append(EncodeInt(recordArray.Length), recordArray);
        }

        /// <summary>
        /// Characters outside ASCII are replaced by '?'.
        /// </summary>
        public static byte[] EncodeString(string value)
        {
            return Encoding.ASCII.GetBytes(value);
        }

        /// <summary>
        /// Counts whole seconds since a fixed reference date, truncated toward zero, using the
        /// DateTime as given, so local times stay local.
        /// </summary>
        public static UInt32 GetTimeCode(DateTime dateTime)
        {
            DateTime date2000 = new DateTime(2000, 1, 1); ;
            return (UInt32)dateTime.Subtract(date2000).TotalSeconds;
        }
        /// <summary>
        /// Splits off the first length bytes and replaces buffer with the rest. If buffer is too
        /// short, a zero-filled array is returned and buffer is left unchanged.
        /// </summary>
        public static byte[] HeadTail(ref byte[] buffer, int length)
        {
            byte[] headArray = new byte[length];

            if (buffer.Length < length)
            {
                return headArray;
            }

            byte[] tailArray = new byte[buffer.Length - length];

            Array.Copy(buffer, headArray, length);
            Array.Copy(buffer, length, tailArray, 0, tailArray.Length);

            buffer = tailArray;

            return headArray;
        }
    }
}
