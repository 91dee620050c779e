// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.ObjectFrame
{
    public class CancelOperationException : Exception
    {
        public CancelOperationException() { }

        public CancelOperationException(string message) : base(message) { }
    }
}
