/*
 * Parameterless exception signalling a timeout while communicating with the sign.
 */
using System.IO.Ports;
using System;

namespace SerialSignCommunicator
{
    class SignCommunicationTimeOutException : Exception
    {
        public SignCommunicationTimeOutException()
        {

        }
    }
}
