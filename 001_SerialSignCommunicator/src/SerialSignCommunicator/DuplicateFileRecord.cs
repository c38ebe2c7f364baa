/*
 * Blank reply record of type DuplicateFile, carrying only a header with no filename or data;
 * displays as "Duplicate File".
 */
using System.IO;
using System.IO.Ports;
using ICSharpCode.SharpZipLib.Checksum;

namespace SerialSignCommunicator
{
    class DuplicateFileRecord : BlankReceivedRecord
    {
        public DuplicateFileRecord() : base()
        {

        }
        public override EMCRecordType GetRecordType() 
        {
            return EMCRecordType.DuplicateFile;
        }

        public override string ToString()
        {
            return "Duplicate File";
        }
    }
}
