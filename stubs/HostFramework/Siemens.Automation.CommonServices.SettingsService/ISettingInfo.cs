// Part of the stand-in for the host framework.

namespace Siemens.Automation.CommonServices.SettingsService
{
    public interface ISettingInfo
    {
        T GetDefaultValue<T>();
    }
}
