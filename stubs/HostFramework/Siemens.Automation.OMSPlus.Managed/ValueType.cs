// Part of the stand-in for the host framework.

namespace Siemens.Automation.OMSPlus.Managed
{
    public class ValueType
    {
        public ValueType()
        {
        }

        public ValueType(params object[] args)
        {
        }
    }
}
