// Part of the stand-in for the host framework.

namespace Siemens.Welrator.OpcUa.Base.Types
{
    public class MultilingualTextFactory
    {
        public static Siemens.Automation.Basics.MultilingualText CreateStringBased(string text) => new Siemens.Automation.Basics.MultilingualText(text);
    }
}
