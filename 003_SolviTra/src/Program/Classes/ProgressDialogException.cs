/*
 * An exception that carries an ErrorCodes value, which also ends its message; OperatorAbort is the
 * only code.
 */
using System;
using SolviTra;

namespace SolviTra.Classes
{
    class ProgressDialogException:Exception
    {
        public enum ErrorCodes
        {
            OperatorAbort
        }

        public readonly ErrorCodes ErrorCode;

        public ProgressDialogException(ErrorCodes errorCode)
            : base("Progress Dialog Error " + errorCode.ToString())
        {
            this.ErrorCode = errorCode;
        }
    }
}
