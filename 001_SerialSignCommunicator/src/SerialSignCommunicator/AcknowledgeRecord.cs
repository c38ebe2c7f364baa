/*
 * Represents the sign's acknowledge reply: a blank record with no filename or data, whose type is
 * Acknowledge and whose display text is "Acknowledge".
 */
using System.IO.Ports;
using ICSharpCode.SharpZipLib.Checksum;

namespace SerialSignCommunicator
{
    class AcknowledgeRecord : BlankReceivedRecord
    {
        public override string ToString()
        {
            return "Acknowledge";
        }

        public override EMCRecordType GetRecordType()
        {
            return EMCRecordType.Acknowledge;
        }

        public AcknowledgeRecord()
            : base()
        {

        }
    }
}
