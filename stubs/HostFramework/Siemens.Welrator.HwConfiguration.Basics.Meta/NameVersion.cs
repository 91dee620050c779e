// Part of the stand-in for the host framework.
using Siemens.Automation.Basics;

namespace Siemens.Welrator.HwConfiguration.Basics.Meta
{
    /// <summary>A type name with its version.</summary>
    public class NameVersion
    {
        public NameVersion(string name, DlcVersion version)
        {
            Name = name;
            Version = version;
        }

        public string Name { get; }

        public DlcVersion Version { get; }
    }
}
