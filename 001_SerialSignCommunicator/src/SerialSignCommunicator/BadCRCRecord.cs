/*
 * Represents a bad-CRC reply: a header-only blank record with no filename or data, whose type is
 * BadCRC and which displays as "Bad CRC".
 */
using System.IO.Ports;
using ICSharpCode.SharpZipLib.Checksum;

namespace SerialSignCommunicator
{
    class BadCRCRecord : BlankReceivedRecord
    {
        public override string ToString()
        {
            return "Bad CRC";
        }
        public override EMCRecordType GetRecordType()
        {
            return EMCRecordType.BadCRC;
        }

        public BadCRCRecord()
            : base()
        {

        }
    }
}
