// Part of the stand-in for the host framework.
namespace Siemens.Automation.CommonServices.ReleaseManagement
{
    public class PackageVersion
    {
        public PackageVersion(string version)
        {
            Text = version;
        }

        public string Text { get; }

        public override bool Equals(object obj) => obj is PackageVersion other && other.Text == Text;

        public override int GetHashCode() => Text?.GetHashCode() ?? 0;

        public override string ToString() => Text;

        public PackageVersion()
        {
        }

        public PackageVersion(params object[] args)
        {
        }
    }
}
