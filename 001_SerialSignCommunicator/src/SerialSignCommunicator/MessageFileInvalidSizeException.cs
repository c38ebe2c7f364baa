/*
 * Parameterless exception marking a message file whose size is invalid.
 */
using System.IO.Ports;
using System;

namespace SerialSignCommunicator
{
    class MessageFileInvalidSizeException : Exception
    {
        public MessageFileInvalidSizeException() : base()
        {

        }
    }
}
