// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.OpcUa.Bl
{
    public class PackageVersion
    {
        public PackageVersion()
        {
        }

        public PackageVersion(params object[] args)
        {
        }
    }
}
