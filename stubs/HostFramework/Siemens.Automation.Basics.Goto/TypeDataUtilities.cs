// Part of the stand-in for the host framework.

namespace Siemens.Automation.Basics.Goto
{
    public class TypeDataUtilities
    {
        public static dynamic IsPlainStruct(params object[] args) => null;
    }
}
