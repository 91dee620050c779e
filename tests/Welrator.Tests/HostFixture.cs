using System.Xml.Linq;
using HostRunner;
using Siemens.Automation.ObjectFrame;

namespace Welrator.Tests
{
    /// <summary>Starts the host as the runner does, on a project given as XML text.</summary>
    internal static class HostFixture
    {
        public static Host Start(string projectXml = "<project/>")
        {
            return new Host(CoreProject.Parse(XDocument.Parse(projectXml)));
        }
    }
}
