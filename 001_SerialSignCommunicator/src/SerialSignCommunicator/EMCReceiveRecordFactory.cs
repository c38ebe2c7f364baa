/*
 * Turns a header already read from the sign into the matching typed record, so later reads of the
 * name, data and payload go through that record's overrides. The switch picks the class from
 * RecordType, then CopyHeader moves every parsed header field, including the filename bytes, onto
 * the new record.
 */
namespace SerialSignCommunicator
{
    public static class EMCReceiveRecordFactory
    {
        public static EMCRecord GetRecord(HeaderRecord headerRecord)
        {
            EMCRecord record;
            switch (headerRecord.RecordType)
            {
                case EMCRecordType.ColorAdjustment:
                    record = new ColorAdjustmentRecord();
                    break;
                case EMCRecordType.SignImages:
                    // Incoming SignImages records are parsed as EmptyMessageRecord, which reads
                    // the fixed message fields rather than a file.
                    record = new EmptyMessageRecord();
                    break;
                case EMCRecordType.SizeNack:
                    record = new SizeNackRecord();
                    break;
                case EMCRecordType.ProcessingFinished:
                    record = new ProcessFinishedRecord();
                    break;
                case EMCRecordType.DuplicateFile:
                    record = new DuplicateFileRecord();
                    break;
                case EMCRecordType.FlashSpaceNack:
                    record = new FlashSpaceNack();
                    break;
                case EMCRecordType.Reset:
                    record = new ResetSignRecord();
                    break;
                case EMCRecordType.Acknowledge:
                    record = new AcknowledgeRecord();
                    break;
                case EMCRecordType.ClearMemory:
                    record = new ClearMemoryRecord();
                    break;
                case EMCRecordType.InvalidMessageLength:
                    record = new InvalidMessageLengthRecord();
                    break;
                case EMCRecordType.BadCRC:
                    record = new BadCRCRecord();
                    break;
                case EMCRecordType.Schedule:
                    // The empty path gives a zero-length filename; CopyHeader below replaces it
                    // with the received one.
                    record = new ScheduleRecord("");
                    break;
                default:
                    // Any type without a case here, DynamicText among them, is rejected rather
                    // than parsed.
                    throw new ReceiveRecordInvalidException();
            }

            headerRecord.CopyHeader(record);
            return record;
        }
    }
}
