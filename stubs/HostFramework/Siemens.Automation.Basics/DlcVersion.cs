// Part of the stand-in for the host framework.
namespace Siemens.Automation.Basics
{
    /// <summary>The four-part version of a component or type.</summary>
    public class DlcVersion
    {
        public DlcVersion(int major, int minor, int build, int revision)
        {
            Major = major;
            Minor = minor;
            Build = build;
            Revision = revision;
        }

        public int Major { get; }

        public int Minor { get; }

        public int Build { get; }

        public int Revision { get; }

        public override string ToString() => Major + "." + Minor + "." + Build + "." + Revision;

        public DlcVersion(object p0, object p1, object p2, object p3) { }

        public DlcVersion() { }
    }
}
