// Part of the stand-in for the host framework.

namespace Siemens.Welrator.PlcLanguages.Public.BlockInterface
{
    public interface IMemberBase
    {
        MemberID MemberID { get; }

        IMemberRoot MemberView { get; set; }
    }
}
