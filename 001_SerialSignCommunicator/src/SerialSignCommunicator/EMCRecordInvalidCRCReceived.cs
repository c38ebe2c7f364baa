/*
 * Exception with a caller-supplied message, for a received record whose CRC is invalid.
 */
using System;

namespace SerialSignCommunicator
{
    public class EMCRecordInvalidCRCReceived : Exception
    {
        public EMCRecordInvalidCRCReceived(string message)
            : base(message)
        {

        }

    }
}
