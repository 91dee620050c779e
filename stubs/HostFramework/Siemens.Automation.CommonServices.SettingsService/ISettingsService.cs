// Part of the stand-in for the host framework.

namespace Siemens.Automation.CommonServices.SettingsService
{
    public interface ISettingsService
    {
        dynamic AddSettingChangedEventHandler(params object[] args);
        dynamic CreateSetting(params object[] args);
        T GetValue<T>(string settingPath);
        dynamic SetValue(params object[] args);
        dynamic SettingExists(params object[] args);
        dynamic SettingNodeExists(params object[] args);
        dynamic TemplateExists(params object[] args);

        ISettingInfo GetSettingInfo(string settingPath);
    }
}
