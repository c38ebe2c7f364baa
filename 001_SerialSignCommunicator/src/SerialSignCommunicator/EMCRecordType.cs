namespace SerialSignCommunicator
{
    /// <summary>
    /// The record types of the sign's serial protocol. Acknowledge, Schedule and SignImages
    /// carry the numbers of SolviTra's RecordType (same protocol family); the rest follow them.
    /// </summary>
    public enum EMCRecordType : uint
    {
        Acknowledge = 1,
        Schedule = 2,
        SignImages = 3,
        BadCRC = 4,
        ClearMemory = 5,
        ColorAdjustment = 6,
        DuplicateFile = 7,
        DynamicText = 8,
        FlashSpaceNack = 9,
        InvalidMessageLength = 10,
        ProcessingFinished = 11,
        Reset = 12,
        SizeNack = 13
    }
}
