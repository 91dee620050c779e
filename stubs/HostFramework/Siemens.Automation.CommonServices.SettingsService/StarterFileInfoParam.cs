// Part of the stand-in for the host framework.

namespace Siemens.Automation.CommonServices.SettingsService
{
    public class StarterFileInfoParam
    {
        public dynamic DirectoryPath { get; set; }
        public dynamic IsLibrary { get; set; }
        public dynamic ThrowException { get; set; }
    }
}
