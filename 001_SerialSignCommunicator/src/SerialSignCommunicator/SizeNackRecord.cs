/*
 * Size rejection record from the sign. Its 8-byte payload holds four 16-bit values: the width and
 * height of the message that was sent, then the sign's actual width and height. ReadData reads
 * them at offsets 0, 2, 4 and 6. GetBytes writes them back in the same order after the header,
 * then fills in the CRC.
 */
using System;
using System.Linq;


namespace SerialSignCommunicator
{
  public class SizeNackRecord : EMCRecord
  {
    ushort m_MessageWidth;
    ushort m_MessageHeight;
    ushort m_ActualWidth;
    ushort m_ActualHeight;

    public override string ToString()
    {
      return "Size Nack";      
    }
    public ushort MessageWidth
    {
      get
      {
        
        return m_MessageWidth;
      }
      set { m_MessageWidth = value; }
    }

    public ushort MessageHeight
    {
      get
      {
        
        return m_MessageHeight;
      }
      set { m_MessageHeight = value; }
    }

    public ushort ActualWidth
    {
      get
      {
      
        return m_ActualWidth;
      }
      set { m_ActualWidth = value; }
    }

    public ushort ActualHeight
    {
      get
      {
        
        return m_ActualHeight;
      }
      set { m_ActualHeight = value; }
    }
    

    public SizeNackRecord() : base(new byte[0])
    {
      m_MessageWidth = 0;
      m_MessageHeight = 0;
      m_ActualWidth = 0;
      m_ActualHeight = 0;
    }
    public override EMCRecordType GetRecordType()
    {
      return EMCRecordType.SizeNack;
    }

    public override UInt32 GetFileTime()
    {
      return 0xD3ADB33F;
    }

    public override UInt32 GetDataLength()
    {
      return 8;
    }

    public override void ReadData(byte[] dataBytes)
    {
      m_MessageWidth = ReadUInt16(dataBytes, 0);
      m_MessageHeight = ReadUInt16(dataBytes, 2);
      m_ActualWidth = ReadUInt16(dataBytes, 4);
      m_ActualHeight = ReadUInt16(dataBytes, 6);
    }
    public override byte[] GetBytes()
    {
      byte[] headerBytes = HeaderBytes;
      int iHeaderBytesSize = headerBytes.Count();
      
      byte[] bytes = new byte[GetDataLength() + iHeaderBytesSize];

      headerBytes.CopyTo(bytes, 0);

      // Starting 2 before the header end lets each pre-increment land the fields at header length
      // H, H+2, H+4 and H+6, filling the H+8 byte array exactly.
      int iIndex = iHeaderBytesSize - 2;
      iIndex += 2; InsertUInt16(m_MessageWidth, bytes, iIndex);
      iIndex += 2; InsertUInt16(m_MessageHeight, bytes, iIndex);
      iIndex += 2; InsertUInt16(m_ActualWidth, bytes, iIndex);
      iIndex += 2; InsertUInt16(m_ActualHeight, bytes, iIndex);

      // The CRC is computed over the finished array, stored in m_CRC, and written at byte offset
      // 4.
      m_CRC = GetCRC(bytes);
      InsertUInt32(m_CRC, bytes, 4);      

      return bytes;
    }
  }
}
