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

        public static DlcVersion CreateVersionFromString(object p0) { return default(DlcVersion); }

        public NameVersion(object p0, object p1) { }

        public NameVersion(object p0, object p1, object p2, object p3, object p4) { }

        public NameVersion() { }
    }
}
