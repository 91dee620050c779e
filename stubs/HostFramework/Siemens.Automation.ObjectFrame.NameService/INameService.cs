// Part of the stand-in for the host framework.

namespace Siemens.Automation.ObjectFrame.NameService
{
    public interface INameService
    {
        dynamic SetUniqueValue(params object[] args);
    }
}
