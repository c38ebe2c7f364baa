/*
 * Thrown by EMCReceiveRecordFactory when a received header's record type has no matching record
 * class.
 */
using System.IO.Ports;
using System;

namespace SerialSignCommunicator
{
    class ReceiveRecordInvalidException : Exception
    {
        public ReceiveRecordInvalidException()
        {

        }
    }
}
