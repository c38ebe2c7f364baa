/*
 * Sends a schedule file as a file record of type Schedule; name, size, file time and CRC handling
 * all come from FileRecord.
 */
namespace SerialSignCommunicator
{
    class ScheduleRecord : FileRecord
    {
        public override string ToString()
        {
            return "ScheduleRecord";
        }

        public ScheduleRecord(string filePath)
            : base(filePath)
        {

        }
        public override EMCRecordType GetRecordType() 
        {
            return EMCRecordType.Schedule;
        }
    }
}
