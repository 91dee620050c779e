// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.OMSPlus.Managed
{
    public class Value
    {
        public Value()
        {
        }

        public Value(params object[] args)
        {
        }
        public dynamic GetValue(params object[] args) => null;
        public dynamic SetEmptyArrayValue(params object[] args) => null;
        public dynamic SetValue(params object[] args) => null;
    }
}
