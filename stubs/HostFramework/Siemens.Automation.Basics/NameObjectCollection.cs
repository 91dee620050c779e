// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.Basics
{
    public class NameObjectCollection
    {
        public NameObjectCollection()
        {
        }

        public NameObjectCollection(params object[] args)
        {
        }
        public dynamic Add(params object[] args) => null;
    }
}
