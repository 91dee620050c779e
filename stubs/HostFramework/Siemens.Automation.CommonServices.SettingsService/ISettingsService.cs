// Part of the stand-in for the host framework.
namespace Siemens.Automation.CommonServices.SettingsService
{
    /// <summary>The settings of the products, by path (e.g. "OUCWizard/DefaultPort").</summary>
    public interface ISettingsService
    {
        ISettingInfo GetSettingInfo(string settingPath);
    }
}
