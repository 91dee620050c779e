/*
 * Runs the host's C12 job on a project of two controllers and checks how it handles the
 * OUCWizardConnections attribute that PLC_1 carries. The job reads the attribute's quoted,
 * pipe-separated entries of object ids and rewrites the ids as object names. It then removes the
 * attribute and wires a connection point on each controller into the data blocks the entry names.
 * Each test fills the {0} placeholder of the shared Project template with nothing or with one
 * extra entry, then starts a fresh host.
 */
using System.Linq;
using Siemens.Automation.ObjectFrame;
using Xunit;

namespace Welrator.Tests
{
    public class Part002Tests
    {
        /// <summary>
        /// The first entry ties PLC_1 and its DB_A to PLC_2 and its DB_R. Each test replaces the
        /// trailing {0} inside the attribute value, either with an empty string or with a second
        /// quoted entry.
        /// </summary>
        private const string Project =
            "<project>" +
            "  <object type='ControllerTargetData' name='PLC_1' id='{0000001-0001}'>" +
            "    <attribute name='OUCWizardConnections' value='project\"{0000001-0001}|1|{0000001-0002}|{0000001-0010}|1|{0000001-0011}\"{0}'/>" +
            "    <object type='DataBlockData' name='DB_A' id='{0000001-0002}'><attribute name='Subtype' value='DB'/></object>" +
            "  </object>" +
            "  <object type='ControllerTargetData' name='PLC_2' id='{0000001-0010}'>" +
            "    <object type='DataBlockData' name='DB_R' id='{0000001-0011}'><attribute name='Subtype' value='DB'/></object>" +
            "  </object>" +
            "</project>";

        [Fact]
        public void C12_TurnsIdsIntoNamesAndMakesTheConnectionBetweenBothDbs()
        {
            var host = HostFixture.Start(Project.Replace("{0}", string.Empty));

            var result = (string)host.Run("C12");

            // The ids are swapped for names by lookup. For example {0000001-0001} becomes PLC_1,
            // {0000001-0002} becomes DB_A, {0000001-0010} becomes PLC_2 and {0000001-0011} becomes
            // DB_R.
            Assert.StartsWith("PLC_1 after the first pass: project\"PLC_1|1|DB_A|PLC_2|1|DB_R\"", result);
            // The attribute is consumed: once the job has run, PLC_1 no longer carries it.
            Assert.Null(host.Object("PLC_1").GetAttribute("OUCWizardConnections"));
            // Single also proves that exactly one connection point exists on each controller.
            CoreObject local = host.Object("PLC_1").Children.Single(c => c.TypeName == "ProgConnectionPoint");
            CoreObject remote = host.Object("PLC_2").Children.Single(c => c.TypeName == "ProgConnectionPoint");
            Assert.Equal(local.Guid.ToString(), host.Object("DB_A").GetAttribute("ConnPointGuid"));
            Assert.Equal(remote.Guid.ToString(), host.Object("DB_A").GetAttribute("ConnPointGuidPartner"));
            Assert.Equal(local.Guid.ToString(), host.Object("DB_R").GetAttribute("ConnPointGuidPartner"));
            Assert.Equal("DB.TO.COMM.TCON_Global", host.Object("DB_R").GetAttribute("Subtype"));
        }

        [Fact]
        public void C12_SkipsAnEntryWhoseLocalDbTheProjectDoesNotHold()
        {
            // The extra entry names local DB id {0000001-0099}, which no object in the project
            // has, and leaves its last two fields empty.
            var host = HostFixture.Start(Project.Replace("{0}", "\"{0000001-0001}|2|{0000001-0099}|Broadcast||\""));

            host.Run("C12");

            Assert.Single(host.Object("PLC_1").Children, c => c.TypeName == "ProgConnectionPoint");
            Assert.Null(host.Object("PLC_1").GetAttribute("OUCWizardConnections"));
        }

        [Fact]
        public void C12_KeepsTheIdOfARemoteControllerThatIsNotLoaded()
        {
            // The extra entry's remote controller id {0000001-0077} belongs to no loaded object,
            // while its local and remote DB ids do resolve.
            var host = HostFixture.Start(Project.Replace("{0}", "\"{0000001-0001}|2|{0000001-0002}|{0000001-0077}|1|{0000001-0011}\""));

            var result = (string)host.Run("C12");

            // The unknown controller id stays as written in the second entry, while DB_A and DB_R
            // are still substituted around it.
            Assert.StartsWith("PLC_1 after the first pass: project\"PLC_1|1|DB_A|PLC_2|1|DB_R\"\"PLC_1|2|DB_A|{0000001-0077}|1|DB_R\"", result);
        }
    }
}
