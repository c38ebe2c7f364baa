/*
 * Header-only record of type Reset with no filename or data, displayed as "Reset Sign".
 */
using System.IO.Ports;
using ICSharpCode.SharpZipLib.Checksum;

namespace SerialSignCommunicator
{
    class ResetSignRecord : BlankReceivedRecord
    {
        public override string ToString()
        {
            return "Reset Sign";
        }

        public override EMCRecordType GetRecordType() 
        {
            return EMCRecordType.Reset;
        }

        public ResetSignRecord() 
            : base()
        {

        }
    }
}
