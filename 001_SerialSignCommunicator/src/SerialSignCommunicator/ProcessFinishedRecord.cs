/*
 * Blank reply record of type ProcessingFinished: only a header with no filename or data, shown as
 * "Process Finished".
 */
using System.IO.Ports;
using ICSharpCode.SharpZipLib.Checksum;

namespace SerialSignCommunicator
{
    public class ProcessFinishedRecord : BlankReceivedRecord
    {
        public ProcessFinishedRecord()
            : base()
        {

        }
        public override EMCRecordType GetRecordType()
        {
            return EMCRecordType.ProcessingFinished;
        }

        public override string ToString()
        {
            return "Process Finished";
        }
    }
}
