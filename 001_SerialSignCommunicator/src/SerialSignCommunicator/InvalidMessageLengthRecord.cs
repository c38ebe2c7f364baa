/*
 * Blank reply record of type InvalidMessageLength: header only, no filename or data; displays as
 * "Invalid Message Length".
 */
using System.IO.Ports;
using ICSharpCode.SharpZipLib.Checksum;


namespace SerialSignCommunicator
{
    class InvalidMessageLengthRecord : BlankReceivedRecord
    {
        public override string ToString()
        {
            return "Invalid Message Length";
        }

        public override EMCRecordType GetRecordType()
        {
            return EMCRecordType.InvalidMessageLength;
        }

        public InvalidMessageLengthRecord()
            : base()
        {

        }
    }
}
