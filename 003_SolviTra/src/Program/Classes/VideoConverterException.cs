/*
 * An exception thrown by VideoConverter with an ErrorCodes value, here only OperatorAbort for a
 * cancelled dialog, whose name also ends the message.
 */
using System;
using SolviTra;

namespace SolviTra.Classes
{
    internal class VideoConverterException : Exception
    {
        public enum ErrorCodes {
            OperatorAbort
        }

        public readonly ErrorCodes ErrorCode;

        public VideoConverterException(ErrorCodes errorCode)
            :base("Video Converter Error " + errorCode.ToString())
        {
            this.ErrorCode = errorCode;
        }
    }
}
