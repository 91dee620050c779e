// Part of the stand-in for the host framework.

namespace Siemens.Welrator.Lang.API.OpcUa.Nodes
{
    public class Goto
    {
        public static dynamic StandardLocationNavigator { get; set; }
    }
}
