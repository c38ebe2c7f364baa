/*
 * Blank reply record of type FlashSpaceNack: header only, with no filename or data, displayed as
 * "Flash Space Nack".
 */
using System.IO.Ports;
using ICSharpCode.SharpZipLib.Checksum;

namespace SerialSignCommunicator
{
    class FlashSpaceNack : BlankReceivedRecord
    {
        public override string ToString()
        {
            return "Flash Space Nack";
        }
        public override EMCRecordType GetRecordType()
        {
            return EMCRecordType.FlashSpaceNack;
        }

        public FlashSpaceNack()
            : base()
        {

        }
    }
}
