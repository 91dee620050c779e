// Part of the stand-in for the host framework.

namespace Siemens.Automation.Basics.Localization
{
    public interface IUserDataType
    {
        dynamic CoreObject { get; set; }
    }
}
