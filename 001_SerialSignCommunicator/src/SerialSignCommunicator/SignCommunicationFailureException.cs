/*
 * Parameterless exception signalling that communication with the sign failed.
 */
using System.IO.Ports;
using System;

namespace SerialSignCommunicator
{
    class SignCommunicationFailureException : Exception
    {
        public SignCommunicationFailureException()
        {

        }
    }
}
