/*
 * Sends a message file, choosing its record type from the file's extension: an extension exactly
 * equal to Common.ExtnSchedDynamicText gives DynamicText, any other gives SignImages.
 */
using System.IO;

namespace SerialSignCommunicator
{
    class MessageRecord : FileRecord
    {
        private bool IsDynamicText;
        public override string ToString()
        {
            return "Message Record";
        }

        public MessageRecord(string filePath)
            : base(filePath)
        {
            string ext = Path.GetExtension(filePath);
            // The comparison is ordinal and case-sensitive.
            IsDynamicText = ext == SolviTra.Common.ExtnSchedDynamicText;
        }

        public override EMCRecordType GetRecordType() 
        {
            if (IsDynamicText)
            {
                return EMCRecordType.DynamicText;
            }
            else
            {
                return EMCRecordType.SignImages;
            }
        }
    }
}
