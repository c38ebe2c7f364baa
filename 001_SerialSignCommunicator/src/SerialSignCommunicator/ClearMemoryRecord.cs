/*
 * A blank record of type ClearMemory; like the other blank records it has no filename or data and
 * serializes as a bare header.
 */
using System.IO.Ports;
using ICSharpCode.SharpZipLib.Checksum;

namespace SerialSignCommunicator
{
    class ClearMemoryRecord : BlankReceivedRecord
    {
        public override string ToString()
        {
            return "Clear Memory Record";
        }

        public override EMCRecordType GetRecordType()
        {
            return EMCRecordType.ClearMemory;
        }

        public ClearMemoryRecord()
            : base()
        {

        }
    }
}
