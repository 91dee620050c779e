// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.ObjectFrame
{
    public class Aid
    {
        public Aid()
        {
        }

        public Aid(params object[] args)
        {
        }
    }
}
