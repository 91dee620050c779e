// Part of the stand-in for the host framework.

namespace Siemens.Automation.Security.AccessControl
{
    public interface IAccessCheck
    {
        dynamic CheckFunctionRight(params object[] args);

        dynamic CheckFunctionRight(object p0);
    }
}
