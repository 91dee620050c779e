// Part of the stand-in for the host framework.

namespace Siemens.Automation.CommonServices.SettingsService
{
    public class StarterFileInfo
    {
        public static dynamic FromDirectoryPath(params object[] args) => null;
    }
}
