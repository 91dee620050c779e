using System;
using System.IO;
using System.Linq;
using HostRunner;
using Xunit;

namespace Welrator.Tests
{
    /// <summary>The jobs of part 006 (OPC UA business logic), run through the start.</summary>
    public class Part006Tests : IDisposable
    {
        private const string Folder = "P/PLC_1/Server interfaces";

        private const string Project =
            "<project><object type='Project' name='P'><object type='Plc' name='PLC_1'>" +
            "<attribute name='MaxServerInterfacesDetermination' value='1'/>" +
            "<object type='Folder' name='Server interfaces'/></object></object></project>";

        private const string NodeSet =
            "<UANodeSet xmlns='http://opcfoundation.org/UA/2011/03/UANodeSet.xsd'>" +
            "<NamespaceUris><Uri>http://welrator.example/Test/</Uri></NamespaceUris>" +
            "<UAObject NodeId='ns=1;i=1' BrowseName='1:Machine'><DisplayName>Machine</DisplayName></UAObject>" +
            "<UAVariable NodeId='ns=1;i=2' BrowseName='1:Speed' DataType='i=4' ParentNodeId='ns=1;i=1'><DisplayName>Speed</DisplayName></UAVariable>" +
            "</UANodeSet>";

        private readonly string m_Folder = Path.Combine(Path.GetTempPath(), "part006-" + Guid.NewGuid().ToString("N"));

        public Part006Tests()
        {
            Directory.CreateDirectory(m_Folder);
        }

        public void Dispose()
        {
            Directory.Delete(m_Folder, true);
        }

        private string File(string name, string content = null)
        {
            string path = Path.Combine(m_Folder, name);
            if (content != null)
            {
                System.IO.File.WriteAllText(path, content);
            }
            return path;
        }

        [Fact]
        public void O1_CreatesAServerInterfaceOfTheGivenSubtypeInTheFolder()
        {
            string result = (string)HostFixture.Start(Project).Run("O1", Folder, "OpcUa.ReferenceNamespace", "Machine");
            Assert.Equal("Ok: " + Folder + "/Machine (Siemens.Welrator.OpcUa.Model.OpcUaServerConfigurationData, subtype OpcUa.ReferenceNamespace)", result);
        }

        [Fact]
        public void O1_TheControllersLimitCountsOnlyInterfacesOfTheSameSubtype()
        {
            Host host = HostFixture.Start(Project);
            Assert.StartsWith("Ok", (string)host.Run("O1", Folder, "OpcUa.WelratorInterface", "A"));
            Assert.StartsWith("TargetError", (string)host.Run("O1", Folder, "OpcUa.WelratorInterface", "B"));
            Assert.StartsWith("Ok", (string)host.Run("O1", Folder, "OpcUa.ServerConfiguration", "C"));
            Assert.Equal(new[] { "A", "C" }, host.Object(Folder).Children.Select(c => c.Name));
        }

        [Fact]
        public void O1_ANameLongerThan128CharactersIsRejected()
        {
            Host host = HostFixture.Start(Project);
            Assert.StartsWith("InvalidParameter", (string)host.Run("O1", Folder, "OpcUa.ServerConfiguration", new string('x', 129)));
            Assert.Empty(host.Object(Folder).Children);
        }

        [Fact]
        public void O2_AddsAServerInterfaceHoldingTheNodeset()
        {
            string result = (string)HostFixture.Start(Project).Run("O2", Folder, File("machine.xml", NodeSet), "Machine");
            Assert.Equal("Ok: " + Folder + "/Machine holds " + NodeSet.Length + " bytes of nodeset", result);
        }

        [Fact]
        public void O2_AFileThatIsNoNodesetAddsNoInterface()
        {
            Host host = HostFixture.Start(Project);
            Assert.Equal("InternalError", host.Run("O2", Folder, File("broken.xml", "<UANodeSet><broken"), "Broken"));
            Assert.Empty(host.Object(Folder).Children);
        }

        [Fact]
        public void O3_ExportsTheNodesOfTheServerInterface()
        {
            string export = File("export.xml");
            string result = (string)HostFixture.Start(Project).Run("O3", Folder, File("machine.xml", NodeSet), export);
            Assert.Equal("Ok: " + export + " holds 2 nodes", result);
        }
    
        [Fact]
        public void O17_TheCrossReferenceListShowsTheServerInterfaceInItsFolder()
        {
            string result = (string)HostFixture.Start(Project).Run("O17", Folder, "Machine");
            Assert.EndsWith("Machine in Server interfaces: OK", result);
        }

        [Fact]
        public void O20_ConvertsANodesetIntoTheBinaryRecord()
        {
            string result = (string)HostFixture.Start(Project).Run("O20", File("machine.xml", NodeSet), "FixNodeIdWarning");
            Assert.Matches("^converted: [1-9][0-9]* bytes, starting UAES$", result);
        }

        [Fact]
        public void O20_CombinedConverterFlagsAreRefusedBeforeParsing()
        {
            string result = (string)HostFixture.Start(Project).Run("O20", File("machine.xml", NodeSet), "FixNodeIdWarning, TestRoundTrip");
            Assert.Equal("not converted: 0 bytes", result);
        }
    }
}
