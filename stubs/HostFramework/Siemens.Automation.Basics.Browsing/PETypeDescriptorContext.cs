// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.Basics.Browsing
{
    public class PETypeDescriptorContext
    {
        public PETypeDescriptorContext()
        {
        }

        public PETypeDescriptorContext(params object[] args)
        {
        }

    }
}
