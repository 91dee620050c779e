// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.ObjectFrame.Private
{
    public class FixedAttributeSet
    {
        public FixedAttributeSet()
        {
        }

        public FixedAttributeSet(params object[] args)
        {
        }
    }
}
