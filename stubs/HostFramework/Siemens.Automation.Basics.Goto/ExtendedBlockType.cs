// Part of the stand-in for the host framework.

namespace Siemens.Automation.Basics.Goto
{
    public class ExtendedBlockType
    {
        public static dynamic UDT { get; set; }
    }
}
