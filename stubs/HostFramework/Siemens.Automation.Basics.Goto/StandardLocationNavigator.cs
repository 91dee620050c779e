// Part of the stand-in for the host framework.

namespace Siemens.Automation.Basics.Goto
{
    public class StandardLocationNavigator
    {
        public static dynamic Create(params object[] args) => null;
    }
}
