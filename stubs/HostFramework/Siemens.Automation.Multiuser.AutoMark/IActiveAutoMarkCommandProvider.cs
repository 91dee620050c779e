// Part of the stand-in for the host framework.

namespace Siemens.Automation.Multiuser.AutoMark
{
    public interface IActiveAutoMarkCommandProvider
    {
        dynamic CurrentActiveCommand { get; set; }
    }
}
