// Part of the stand-in for the host framework.

namespace Siemens.Welrator.PlcLanguages.Public.BlockInterface
{
    public class MemberViewUtils
    {
        public static dynamic CreateMemberDataView(params object[] args) => args.Length > 0 ? (args[0] as Siemens.Automation.ObjectFrame.ICoreObject)?.CreateMemberDataView() : null;
        public static dynamic defaultView { get; set; }
    }
}
