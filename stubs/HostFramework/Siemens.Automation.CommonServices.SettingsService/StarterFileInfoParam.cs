// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.CommonServices.SettingsService
{
    public class StarterFileInfoParam
    {
        public static dynamic DirectoryPath { get; set; }
        public static dynamic IsLibrary { get; set; }
        public static dynamic ThrowException { get; set; }
    }
}
