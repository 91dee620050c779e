// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.CommonServices
{
    public class CommandResult
    {
        public CommandResult()
            : this(CommandReturnCodes.Ok)
        {
        }

        public CommandResult(CommandReturnCodes returnCode, object returnValue = null, Exception exception = null)
        {
            ReturnCode = returnCode;
            ReturnValue = returnValue;
            Exception = exception;
        }

        public CommandReturnCodes ReturnCode { get; set; }

        public object ReturnValue { get; set; }

        public Exception Exception { get; }

        public override string ToString()
        {
            return ReturnCode + (ReturnValue != null ? " " + ReturnValue : string.Empty);
        }
    }
}
