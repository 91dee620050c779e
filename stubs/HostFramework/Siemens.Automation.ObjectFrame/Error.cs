// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.ObjectFrame
{
    public class Error
    {
        public Error()
        {
        }

        public Error(params object[] args)
        {
        }
        public dynamic Code { get; set; }
        public dynamic Failed { get; set; }
        public dynamic Succeeded { get; set; }
    }
}
