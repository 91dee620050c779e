// Part of the stand-in for the host framework.

namespace Siemens.Automation.ObjectFrame
{
    public interface IPlcHeaderData
    {
        string HeaderVersion { get; }
    }
}
