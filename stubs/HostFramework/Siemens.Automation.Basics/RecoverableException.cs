// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.Basics
{
    public class RecoverableException
    {
        public RecoverableException()
        {
        }

        public RecoverableException(params object[] args)
        {
        }
        public dynamic Message { get; set; }
    }
}
