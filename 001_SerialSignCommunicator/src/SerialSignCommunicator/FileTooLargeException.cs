/*
 * Thrown by EMCRecord.GetFileSize for files too large for a 32-bit length.
 */
using System.IO.Ports;
using System;

namespace SerialSignCommunicator
{
    class FileTooLargeException : Exception
    {
        public FileTooLargeException()
        {

        }
    }
}
