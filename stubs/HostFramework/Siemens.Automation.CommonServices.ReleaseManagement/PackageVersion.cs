// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;

namespace Siemens.Automation.CommonServices.ReleaseManagement
{
    public class PackageVersion
    {
        public PackageVersion(string version)
        {
            Version = version;
        }

        public string Version { get; }

        public override string ToString() => Version;
    }
}
