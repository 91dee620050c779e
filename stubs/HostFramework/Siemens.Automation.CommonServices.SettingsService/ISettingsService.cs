// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.CommonServices.SettingsService
{
    public interface ISettingsService
    {
        dynamic AddSettingChangedEventHandler(params object[] args);
        dynamic CreateSetting(params object[] args);
        dynamic GetValue<T>(params object[] args);
        dynamic SetValue(params object[] args);
        dynamic SettingExists(params object[] args);
        dynamic SettingNodeExists(params object[] args);
        dynamic TemplateExists(params object[] args);
    }
}
