/*
 * Runs the OPC UA jobs O1 to O20 through the host fixture against small XML projects. It also
 * calls business-logic types directly: the list node writer and reader, the drag-drop node
 * service, the client compile request and an operand property adapter. xUnit builds one instance
 * per test, so each test gets its own temp folder, created in the constructor and deleted in
 * Dispose. File writes nodesets or broken XML into that folder and returns the path handed to the
 * jobs. Most projects are string constants edited with Replace to change controller type, subtype
 * or limits before the host starts, while StartExample reads a project file placed beside the test
 * assembly.
 */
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
        /// <summary>
        /// The folder is addressed as project/controller/folder, matching the object names in
        /// Project. Jobs and host.Object both resolve such slash-separated paths.
        /// </summary>
        private const string Folder = "P/PLC_1/Server interfaces";

        /// <summary>
        /// MaxServerInterfacesDetermination set to 1 is the per-controller limit that the O1 limit
        /// test runs into. It is the only attribute value of '1' here, so Replace("value='1'",
        /// "value='2'") in the O16 sibling test raises exactly this limit.
        /// </summary>
        private const string Project =
            "<project><object type='Project' name='P'><object type='Plc' name='PLC_1'>" +
            "<attribute name='MaxServerInterfacesDetermination' value='1'/>" +
            "<object type='Folder' name='Server interfaces'/></object></object></project>";

        /// <summary>
        /// The nodeset holds one object and one variable child in namespace 1, under a test URI.
        /// Tests edit it by replacing "Test/", the DataType attribute or the closing tag. The text
        /// is all ASCII and is written as UTF-8, so NodeSet.Length equals the byte counts the jobs
        /// report.
        /// </summary>
        private const string NodeSet =
            "<UANodeSet xmlns='http://opcfoundation.org/UA/2011/03/UANodeSet.xsd'>" +
            "<NamespaceUris><Uri>http://welrator.example/Test/</Uri></NamespaceUris>" +
            "<UAObject NodeId='ns=1;i=1' BrowseName='1:Machine'><DisplayName>Machine</DisplayName></UAObject>" +
            "<UAVariable NodeId='ns=1;i=2' BrowseName='1:Speed' DataType='i=4' ParentNodeId='ns=1;i=1'><DisplayName>Speed</DisplayName></UAVariable>" +
            "</UANodeSet>";

        /// <summary>
        /// The GUID in "N" form makes every instance's folder unique, so tests running in parallel
        /// never share files.
        /// </summary>
        private readonly string m_Folder = Path.Combine(Path.GetTempPath(), "part006-" + Guid.NewGuid().ToString("N"));

        public Part006Tests()
        {
            Directory.CreateDirectory(m_Folder);
        }

        public void Dispose()
        {
            // The recursive delete also removes every file that File wrote during the test.
            Directory.Delete(m_Folder, true);
        }

        /// <summary>
        /// With null content only the path is built, which is used for export targets and for a
        /// path into a missing subfolder. Otherwise the file is created or overwritten. The
        /// method's name hides System.IO.File inside this class, which is why the write uses the
        /// fully qualified name.
        /// </summary>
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
        public void O7_AnInterfaceAddedAfterACompileGetsTheNextRidNotTheStoredOnesRid()
        {
            Host host = HostFixture.Start(CompileProject);
            // The first compile of A gives the existing interface S its RID.
            Assert.Contains("S RID 0x89460020", (string)host.Run("O7", "A", "S", File("machine.xml", NodeSet)));
            // An interface T is added to A's Servers folder after that compile, so S now has a
            // stored RID and T has none.
            Assert.StartsWith("Ok", (string)host.Run("O1", "A/UA/Servers", "OpcUa.ServerConfiguration", "T"));
            // T's nodeset uses a different namespace URI, so the two interfaces are not the same
            // model.
            string result = (string)host.Run("O7", "A", "T", File("press.xml", NodeSet.Replace("Test/", "Press/")));
            // S keeps the RID from the first compile, and T gets the next one, 0x89460030, rather
            // than a copy of S's.
            Assert.Contains("S RID 0x89460020", result);
            Assert.Contains("T RID 0x89460030", result);
        }

        [Fact]
        public void ListDataNodeReader_ANodeWrittenWithItsChildrenIsReadBackWithItsOwnData()
        {
            var node = new Siemens.Welrator.OpcUa.BusinessLogic.Nodes.ListDataNode { NodeId = "ns=1;i=1", NodeName = "Machine" };
            // The child is written inside its parent. The read must return the parent's id and
            // name, not those of the last node it passed over.
            node.AddNode(new Siemens.Welrator.OpcUa.BusinessLogic.Nodes.ListDataNode { NodeId = "ns=1;i=2", NodeName = "Speed" });
            var read = WrittenAndReadBack(node);
            Assert.Equal("ns=1;i=1 Machine", read.NodeId + " " + read.NodeName);
        }

        [Fact]
        public void ListDataNodeReader_ANodeWrittenWithReadAndWriteAccessIsReadBackWithBoth()
        {
            var level = Siemens.Welrator.OpcUa.Base.Types.UaVariable.AccessLevelT.ReadWrite;
            // The ReadWrite access level is written and read back, and must come out unchanged.
            Assert.Equal(level, WrittenAndReadBack(new Siemens.Welrator.OpcUa.BusinessLogic.Nodes.ListDataNode { NodeId = "ns=1;i=2", NodeAccessLevel = level }).NodeAccessLevel);
        }

        /// <summary>A list node written as the clipboard renderer writes it, then read back as the row resolver reads it.</summary>
        private static Siemens.Welrator.OpcUa.BusinessLogic.Nodes.ListDataNode WrittenAndReadBack(Siemens.Welrator.OpcUa.BusinessLogic.Nodes.ListDataNode node)
        {
            var text = new System.Text.StringBuilder();
            // The using block disposes the writer, which flushes its buffer into the
            // StringBuilder. Reading text before that could see incomplete XML.
            using (var writer = System.Xml.XmlWriter.Create(text))
            {
                Siemens.Welrator.OpcUa.BusinessLogic.Services.NodeServices.ListDataNodeWriter.Write(writer, node);
            }
            return Siemens.Welrator.OpcUa.BusinessLogic.Services.NodeServices.ListDataNodeReader.Read(System.Xml.XmlReader.Create(new StringReader(text.ToString())));
        }

        [Fact]
        public void O1_CreatesAServerInterfaceOfTheGivenSubtypeInTheFolder()
        {
            string result = (string)HostFixture.Start(Project).Run("O1", Folder, "OpcUa.ReferenceNamespace", "Machine");
            // The result gives the new object's full path, its model type and the subtype it was
            // given.
            Assert.Equal("Ok: " + Folder + "/Machine (Siemens.Welrator.OpcUa.Model.OpcUaServerConfigurationData, subtype OpcUa.ReferenceNamespace)", result);
        }

        [Fact]
        public void O1_TheControllersLimitCountsOnlyInterfacesOfTheSameSubtype()
        {
            Host host = HostFixture.Start(Project);
            Assert.StartsWith("Ok", (string)host.Run("O1", Folder, "OpcUa.WelratorInterface", "A"));
            Assert.StartsWith("TargetError", (string)host.Run("O1", Folder, "OpcUa.WelratorInterface", "B"));
            Assert.StartsWith("Ok", (string)host.Run("O1", Folder, "OpcUa.ServerConfiguration", "C"));
            // Only A and C exist, proving the refused create left nothing behind.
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
            // The interface is named by the last argument and stores the whole file, so its size
            // equals NodeSet.Length.
            Assert.Equal("Ok: " + Folder + "/Machine holds " + NodeSet.Length + " bytes of nodeset", result);
        }

        [Fact]
        public void O2_AFileThatIsNoNodesetAddsNoInterface()
        {
            Host host = HostFixture.Start(Project);
            // A file that is not a valid nodeset makes the add answer InternalError and leaves the
            // folder empty.
            Assert.Equal("InternalError", host.Run("O2", Folder, File("broken.xml", "<UANodeSet><broken"), "Broken"));
            Assert.Empty(host.Object(Folder).Children);
        }

        [Fact]
        public void O3_ExportsTheNodesOfTheServerInterface()
        {
            // With no content only the target path is built, and the job writes the export there.
            // Two nodes are expected, Machine and Speed.
            string export = File("export.xml");
            string result = (string)HostFixture.Start(Project).Run("O3", Folder, File("machine.xml", NodeSet), export);
            Assert.Equal("Ok: " + export + " holds 2 nodes", result);
        }

        [Fact]
        public void O3_AnExportIntoAMissingFolderIsRefusedByThePart()
        {
            // Exporting into a subfolder that does not exist comes back as a TargetError with a
            // BlankMessage detail.
            string result = (string)HostFixture.Start(Project).Run("O3", Folder, File("machine.xml", NodeSet), File("missing/export.xml"));
            Assert.StartsWith("TargetError: BlankMessage (", result);
        }

        [Fact]
        public void O3_ANodesetThePartRefusesToAddIsAnsweredWithTheAddsResult()
        {
            // O3 adds the nodeset before exporting. When that add fails, the job returns "add"
            // followed by the add's result and skips the export.
            Assert.Equal("add InternalError", HostFixture.Start(Project).Run("O3", Folder, File("broken.xml", "<UANodeSet><broken"), File("export.xml")));
        }
    
        [Fact]
        public void O17_TheCrossReferenceListShowsTheServerInterfaceInItsFolder()
        {
            string result = (string)HostFixture.Start(Project).Run("O17", Folder, "Machine");
            // The cross-reference entry names the interface together with the folder it sits in.
            Assert.EndsWith("Machine in Server interfaces: OK", result);
        }

        [Fact]
        public void O17_AServerInterfaceOverTheControllersLimitIsRefusedByTheCreate()
        {
            // a server interface of subtype OpcUa.ServerConfiguration counts against the controller's limit of companion specifications
            Host host = HostFixture.Start(Project.Replace("MaxServerInterfacesDetermination", "MaxCompanionSpecFilesDetermination"));
            host.Run("O17", Folder, "A");
            Assert.Equal("TargetError: FailedToCreateServerInterface_MaxLimitExceeded", host.Run("O17", Folder, "B"));
        }

        [Fact]
        public void O20_ConvertsANodesetIntoTheBinaryRecord()
        {
            string result = (string)HostFixture.Start(Project).Run("O20", File("machine.xml", NodeSet), "FixNodeIdWarning");
            // The output is a positive byte count of a record that begins with the marker UAES.
            Assert.Matches("^converted: [1-9][0-9]* bytes, starting UAES$", result);
        }

        [Fact]
        public void O20_CombinedConverterFlagsAreRefusedBeforeParsing()
        {
            // Two flags combined in one value are refused before the file is read, so no bytes are
            // produced.
            string result = (string)HostFixture.Start(Project).Run("O20", File("machine.xml", NodeSet), "FixNodeIdWarning, TestRoundTrip");
            Assert.Equal("not converted: 0 bytes", result);
        }
    
        [Fact]
        public void O18_ConvertingAnOlderClientMovesItsServerAddressAndConnectsItsBusinessLogic()
        {
            // The older client keeps its endpoint in ServerAddress, which the conversion reads.
            const string project = "<project><object type='Plc' name='PLC_1'><object type='OpcUaClientConfigurationData' name='C'>" +
                                   "<attribute name='ServerAddress' value='opc.tcp://10.0.0.1:4840'/></object></object></project>";
            string result = (string)HostFixture.Start(project).Run("O18", "PLC_1/C");
            // The endpoint moves to DNSServerAddress, ServerAddress is left empty, and the client
            // gets a ClientInterfaceBusinessLogicObject.
            Assert.StartsWith("C: converted True, DNSServerAddress opc.tcp://10.0.0.1:4840, ServerAddress '', business logic ClientInterfaceBusinessLogicObject", result);
        }
    
        /// <summary>
        /// A controller with one server interface S of the WelratorInterface subtype and one client
        /// interface C, both addressed as PLC_1/name.
        /// </summary>
        private const string ModelProject =
            "<project><object type='Plc' name='PLC_1'>" +
            "<object type='Siemens.Welrator.OpcUa.Model.OpcUaServerConfigurationData' name='S'><attribute name='Subtype' value='OpcUa.WelratorInterface'/></object>" +
            "<object type='Siemens.Welrator.OpcUa.Model.OpcUaClientConfigurationData' name='C'/></object></project>";

        [Fact]
        public void O19_AMasterCopyOfAServerInterfaceTakesItsNameAndTheIconOfItsSubtype()
        {
            // One interface gives its own name to the master copy and the icon of its subtype.
            Assert.Equal("master copy S with image ICO_PE_OPC_UA_ServerInterface2", HostFixture.Start(ModelProject).Run("O19", "PLC_1/S"));
        }

        [Fact]
        public void O19_AMasterCopyOfTwoServerInterfacesTakesTheCountedNameAndTheMergedIcon()
        {
            // The client interface is replaced by a second server interface T, so the selection
            // holds two interfaces of one kind.
            string project = ModelProject.Replace("<object type='Siemens.Welrator.OpcUa.Model.OpcUaClientConfigurationData' name='C'/>",
                "<object type='Siemens.Welrator.OpcUa.Model.OpcUaServerConfigurationData' name='T'><attribute name='Subtype' value='OpcUa.WelratorInterface'/></object>");
            // Two interfaces give a counted name and a merged 16x16 image instead of one
            // interface's name.
            Assert.Equal("master copy MasterCopy_MultipleServerInterfaces with image 16x16", HostFixture.Start(project).Run("O19", "PLC_1/S", "PLC_1/T"));
        }

        [Fact]
        public void O19_ASelectionMixingClientAndServerInterfacesGetsNoInitializerData()
        {
            // A selection mixing a server and a client interface produces no initializer data at
            // all.
            Assert.Equal("no initializer data", HostFixture.Start(ModelProject).Run("O19", "PLC_1/S", "PLC_1/C"));
        }
    
        [Fact]
        public void O16_AScriptCreatesAServerInterfaceAndImportsItsNodeset()
        {
            string result = (string)HostFixture.Start(Project).Run("O16", Folder, "Machine", "OpcUa.WelratorInterface", File("machine.xml", NodeSet));
            // A WelratorInterface created by the script reports its nodeset size without an import
            // step.
            Assert.Equal("Ok: " + Folder + "/Machine (Siemens.Welrator.OpcUa.Model.OpcUaServerConfigurationData, subtype OpcUa.WelratorInterface); nodeset of " + NodeSet.Length + " bytes", result);
        }

        [Fact]
        public void O16_AScriptImportsItsNodesetIntoTheServerConfigurationItCreated()
        {
            string result = (string)HostFixture.Start(Project).Run("O16", Folder, "Machine", "OpcUa.ServerConfiguration", File("machine.xml", NodeSet));
            // A ServerConfiguration created by the script reports an explicit "import Ok" before
            // the nodeset size.
            Assert.Equal("Ok: " + Folder + "/Machine (Siemens.Welrator.OpcUa.Model.OpcUaServerConfigurationData, subtype OpcUa.ServerConfiguration); import Ok; nodeset of " + NodeSet.Length + " bytes", result);
        }

        [Fact]
        public void O16_AScriptImportsIntoTheInterfaceItCreatedNotIntoASiblingOfTheNameItGave()
        {
            // The limit is raised to 2 so that a second interface can be created.
            Host host = HostFixture.Start(Project.Replace("value='1'", "value='2'"));
            // The first script run, without a file, takes the name Machine.
            host.Run("O16", Folder, "Machine", "OpcUa.ServerConfiguration");
            string result = (string)host.Run("O16", Folder, "Machine", "OpcUa.ServerConfiguration", File("machine.xml", NodeSet));
            // The second run asks for Machine again, receives Machine_1, and imports into
            // Machine_1.
            Assert.Equal("Ok: " + Folder + "/Machine_1 (Siemens.Welrator.OpcUa.Model.OpcUaServerConfigurationData, subtype OpcUa.ServerConfiguration); import Ok; nodeset of " + NodeSet.Length + " bytes", result);
            // The earlier Machine gets no ServerInterfaceFile, proving the import followed the
            // created object rather than the requested name.
            Assert.Null(host.Object(Folder + "/Machine").GetAttribute("ServerInterfaceFile"));
        }

        [Fact]
        public void O16_AScriptGivingABlankNameCreatesNothing()
        {
            Host host = HostFixture.Start(Project);
            Assert.StartsWith("Exception", (string)host.Run("O16", Folder, " ", "OpcUa.WelratorInterface"));
            Assert.Empty(host.Object(Folder).Children);
        }
    
        /// <summary>
        /// Controller A holds interface S in UA/Servers, and controller B has the same folders but
        /// an empty Servers folder. Both folder levels carry the OPC UA folder subtypes.
        /// </summary>
        private const string TwoControllers =
            "<project><object type='Plc' name='A'><object type='FolderData' name='UA'><attribute name='Subtype' value='OpcUaFolderData'/>" +
            "<object type='FolderData' name='Servers'><attribute name='Subtype' value='OpcUaServerFolderData'/>" +
            "<object type='Siemens.Welrator.OpcUa.Model.OpcUaServerConfigurationData' name='S'><attribute name='Subtype' value='OpcUa.WelratorInterface'/></object>" +
            "</object></object></object>" +
            "<object type='Plc' name='B'><object type='FolderData' name='UA'><attribute name='Subtype' value='OpcUaFolderData'/>" +
            "<object type='FolderData' name='Servers'><attribute name='Subtype' value='OpcUaServerFolderData'/></object></object></object></project>";

        [Fact]
        public void O15_AServerInterfacePastedIntoAnotherControllerKeepsItsNodeset()
        {
            string result = (string)HostFixture.Start(TwoControllers).Run("O15", "A/UA/Servers/S", "B/UA/Servers", File("machine.xml", NodeSet));
            // The interface pasted into B keeps its subtype and the whole nodeset read from the
            // file.
            Assert.Equal("ServerInterfacePaste Ok: S (OpcUa.WelratorInterface, nodeset of " + NodeSet.Length + " bytes)", result);
        }

        [Fact]
        public void O15_APastedServerInterfaceWithoutANodesetIsRemovedAgain()
        {
            Host host = HostFixture.Start(TwoControllers);
            Assert.Equal("ServerInterfacePaste Ok: ", host.Run("O15", "A/UA/Servers/S", "B/UA/Servers"));
            Assert.Empty(host.Object("B/UA/Servers").Children);
        }
    
        [Fact]
        public void O15_AReferenceNamespacePastedIntoItsOwnFolderGetsANameOfItsOwn()
        {
            // Pasting a reference namespace into its own folder keeps the original S and adds a
            // copy named S_1.
            string result = (string)HostFixture.Start(TwoControllers.Replace("OpcUa.WelratorInterface", "OpcUa.ReferenceNamespace")).Run("O15", "A/UA/Servers/S", "A/UA/Servers");
            Assert.Equal("ReferenceNamespacePaste Ok: S (OpcUa.ReferenceNamespace, nodeset of 0 bytes), S_1 (OpcUa.ReferenceNamespace, nodeset of 0 bytes)", result);
        }

        [Fact]
        public void O15_APastedClientInterfaceFindsTheDataBlocksItNamesByTheirGuids()
        {
            // The Replace inserts client C under A/UA, after the Servers folder closes, and adds
            // two data blocks to A. Their guids match C's ConfigDbGuid and StorageDbGuid.
            string project = TwoControllers.Replace("</object></object></object><object type='Plc' name='B'>",
                "</object><object type='Siemens.Welrator.OpcUa.Model.OpcUaClientConfigurationData' name='C' guid='00000000-0000-4000-8000-000000000001'>" +
                "<attribute name='ConfigDbGuid' value='00000000-0000-4000-8000-000000000002'/><attribute name='StorageDbGuid' value='00000000-0000-4000-8000-000000000003'/></object>" +
                "</object><object type='DataBlock' name='C_Configuration' guid='00000000-0000-4000-8000-000000000002'/>" +
                "<object type='DataBlock' name='C_Data' guid='00000000-0000-4000-8000-000000000003'/></object><object type='Plc' name='B'>");
            string result = (string)HostFixture.Start(project).Run("O15", "A/UA/C", "B/UA");
            // Pasting into B/UA lists both the copied Servers folder and C, showing that the
            // client's blocks were found by guid.
            Assert.Equal("ClientInterfacePaste Ok: Servers (OpcUaServerFolderData, nodeset of 0 bytes), C (Siemens.Welrator.OpcUa.Model.OpcUaClientConfigurationData, nodeset of 0 bytes)", result);
        }

        [Fact]
        public void O8_ACompleteDownloadCompilesTheInterfacesAndAsksForTheServerRestart()
        {
            // A COMPLETE download compiles S first with the server compile and asks for a server
            // restart as its load condition.
            string result = (string)HostFixture.Start(TwoControllers).Run("O8", "A", "COMPLETE");
            Assert.Equal("compile first: True (S by OPCUA_SERVERSW_COMPILE)" + Environment.NewLine +
                         "load conditions: OpcUaServerRestartRequiredLoadCondition", result);
        }

        [Fact]
        public void O8_ASoftwareDownloadOfInterfacesTheDeviceAlreadyHoldsReportsThemUpToDate()
        {
            // A SOFTWARE_CHANGES download of interfaces the device already holds reports an
            // up-to-date message instead of a restart.
            string result = (string)HostFixture.Start(TwoControllers).Run("O8", "A", "SOFTWARE_CHANGES");
            Assert.EndsWith("load conditions: MessageSwIsUpToDate (UpToDateLoadType SOFTWARE_CHANGES)", result);
        }

        /// <summary>
        /// The controller has a Program blocks folder for generated blocks and a Clients folder of
        /// the OPC UA client folder subtype.
        /// </summary>
        private const string ClientProject =
            "<project><object type='Plc' name='PLC_1'><object type='Folder' name='Program blocks'/>" +
            "<object type='FolderData' name='Clients'><attribute name='Subtype' value='OpcUaClientFolderData'/></object></object></project>";

        [Fact]
        public void O11_AClientInterfaceGetsItsDataBlocksAndEachNewListAPlaceInItsConfiguration()
        {
            // O11 adds one list per kind argument and deletes the Method list, leaving the Read
            // list. It then reports the two data blocks created for the client, DB1 and DB2.
            string result = (string)HostFixture.Start(ClientProject).Run("O11", "PLC_1/Clients", "Read", "Method");
            Assert.EndsWith("delete Method list: Ok" + Environment.NewLine + "lists left: Read list" + Environment.NewLine +
                            "data block Client Interface_Configuration (DB.TO.OpcUa.Config, DB1): Connection, Namespaces, ReadLists [Read list], MethodLists [Method list]" + Environment.NewLine +
                            "data block Client Interface_Data (DB.TO.OpcUa.Data, DB2): ", result);
        }

        [Fact]
        public void O11_ASecondListOfAKindGetsAUniqueNameAndAControllerWithoutProgramBlocksFolderGetsItsDataBlocks()
        {
            // With Program blocks removed, the client's data blocks must still be created.
            string project = ClientProject.Replace("<object type='Folder' name='Program blocks'/>", string.Empty);
            // Two Write arguments give "Write list" and "Write list_1", because the second name is
            // made unique with a counter.
            string result = (string)HostFixture.Start(project).Run("O11", "PLC_1/Clients", "Write", "Write", "Read");
            Assert.EndsWith("lists left: Write list, Write list_1" + Environment.NewLine +
                            "data block Client Interface_Configuration (DB.TO.OpcUa.Config, DB1): Connection, Namespaces, WriteLists [Write list, Write list_1], ReadLists [Read list]" + Environment.NewLine +
                            "data block Client Interface_Data (DB.TO.OpcUa.Data, DB2): ", result);
        }

        [Fact]
        public void O12_AServersNodesetGivesTheClientInterfaceItsNodesWithTheirAccess()
        {
            // AccessLevel 3 is added to the variable only, so just Speed shows RD/WR while Machine
            // shows "- - -".
            string nodeSet = NodeSet.Replace("DataType='i=4'", "DataType='i=4' AccessLevel='3'");
            string result = (string)HostFixture.Start(ModelProject).Run("O12", "PLC_1/C", File("machine.xml", nodeSet));
            // Imported node ids are shown with the namespace URI in place of the index ns=1.
            Assert.Equal("imported: Machine (http://welrator.example/Test/;i=1, - - -) [Speed (http://welrator.example/Test/;i=2, RD/WR)]", result);
        }

        [Fact]
        public void O13_TheEditorsCheckPassesAnEmptyListWhichTheCompileReports()
        {
            // The result is split into lines: the list content, the editor check and the compile.
            string[] result = ((string)HostFixture.Start(ClientProject).Run("O13", "PLC_1/Clients", "Read", "check")).Split(new[] { Environment.NewLine }, StringSplitOptions.None);
            Assert.Equal("Read list holds ", result[0]);
            Assert.StartsWith("check Read list: ClientInterface_ConsistencyCheck_Started; ", result[1]);
            // The editor's check of the empty list completes with zero errors and zero warnings.
            Assert.EndsWith("(Read list); ClientInterface_ConsistencyCheck_Completed (0, 0)", result[1]);
            // The compile reports the empty node list that the editor check let through.
            Assert.Equal("compile ERROR: Compile Client Interface; CompileError_EmptyNodeList (Read list)", result[2]);
        }

        [Fact]
        public void O14_AReadListCallIsWiredToTheListsPlacesInTheConfigurationAndStorageBlocks()
        {
            // A call object named Read under Program blocks is the block that the job wires to the
            // list.
            string project = ClientProject.Replace("<object type='Folder' name='Program blocks'/>", "<object type='Folder' name='Program blocks'><object type='Call' name='Read'/></object>");
            string result = (string)HostFixture.Start(project).Run("O14", "PLC_1/Clients", "PLC_1/Program blocks/Read", "ReadList", "Read");
            // Each parameter of the call is wired to a quoted path into the configuration block or
            // the data block, under the list's name.
            Assert.Equal(string.Join(Environment.NewLine,
                "ConnectionHdl = \"Client Interface_Configuration\".Connection.ConnectionHdl",
                "Timeout = \"Client Interface_Configuration\".Connection.ConnectInfo.SessionTimeout",
                "NodeHdlCount = \"Client Interface_Configuration\".ReadLists.\"Read list\".NodeCount",
                "NodeHdls = \"Client Interface_Configuration\".ReadLists.\"Read list\".NodeHdls",
                "NodeStatusList = \"Client Interface_Data\".\"Read list\".NodeStatusList",
                "TimeStamps = \"Client Interface_Data\".\"Read list\".TimeStamps",
                "Variable = \"Client Interface_Data\".\"Read list\".Variable"), result);
        }

        [Fact]
        public void O13_AClientInterfaceWithoutListsCompilesItsEndpointIntoTheConfigurationBlock()
        {
            // the controller's system type of the session's connect info, as the compile fills it
            string connectInfo = "<object type='DataType' name='OPC_UA_SessionConnectInfo'>" + string.Concat(new[]
            {
                "SessionName", "ApplicationName", "SecurityMsgMode", "SecurityPolicy", "ServerUri", "CheckServerCertificate", "TransportProfile",
                "UserIdentityTokenType", "UserTokenParam1", "UserTokenParam2", "CertificateID", "SessionTimeout", "MonitorConnection",
            }.Select(m => "<object type='Member' name='" + m + "'/>")) +
                "<object type='Member' name='LocaleIDs'><attribute name='DataTypeName' value='Array[1..5] of String'/></object></object>";
            // The data type is inserted before the last "</object></project>", so it lands inside
            // PLC_1.
            string result = (string)HostFixture.Start(ClientProject.Replace("</object></project>", connectInfo + "</object></project>")).Run("O13", "PLC_1/Clients");
            Assert.StartsWith("compile OK: Compile Client Interface" + Environment.NewLine + "Client Interface_Configuration: Connection.ConnectInfo.SessionName = WSTRING#'", result);
            Assert.Contains("Connection.ServerEndpointUrl = 'opc.tcp://:0', Namespaces.NamespaceCount = 0", result);
        }

        [Fact]
        public void O12_AFileThatIsNoNodesetIsRefusedAsInvalid()
        {
            // A broken file is refused with InvalidNodeSet and nothing is imported.
            Assert.Equal("not imported: InvalidNodeSet", HostFixture.Start(ModelProject).Run("O12", "PLC_1/C", File("broken.xml", "<UANodeSet><broken")));
        }

        /// <summary>
        /// Controller A has feature and size-limit attributes, and one ServerConfiguration
        /// interface S. S's Author W and IncludeForDownload are the values the compile, download
        /// and upload tests read back.
        /// </summary>
        private const string CompileProject =
            "<project><object type='Plc' name='A'><attribute name='OpcUaFeatures' value='4'/>" +
            "<attribute name='MaxModelSizeDetermination' value='64'/><attribute name='OpcUaMaxMappingSizeDetermination' value='64'/>" +
            "<object type='FolderData' name='UA'><attribute name='Subtype' value='OpcUaFolderData'/>" +
            "<object type='FolderData' name='Servers'><attribute name='Subtype' value='OpcUaServerFolderData'/>" +
            "<object type='Siemens.Welrator.OpcUa.Model.OpcUaServerConfigurationData' name='S'><attribute name='Subtype' value='OpcUa.ServerConfiguration'/>" +
            "<attribute name='Author' value='W'/><attribute name='IncludeForDownload' value='true'/></object>" +
            "</object></object></object></project>";

        [Fact]
        public void O7_CompilingAControllerStoresTheEncodedRecordsOnItsServerInterface()
        {
            string result = (string)HostFixture.Start(CompileProject).Run("O7", "A", "S", File("machine.xml", NodeSet));
            // The compile stores three records on S, and their byte counts must all appear in the
            // result. Only the data mapping may be zero bytes.
            Assert.Matches("^compile OK: S RID 0x89460020, AS record [1-9][0-9]* bytes, data mapping [0-9]+ bytes, ES record [1-9][0-9]* bytes$", result);
        }

        [Fact]
        public void O9_TheDownloadPutsTheCompiledInterfaceWithItsFilesOnTheDevice()
        {
            string result = (string)HostFixture.Start(CompileProject).Run("O9", "A", "S", File("machine.xml", NodeSet));
            string n = Environment.NewLine;
            // The device tree is printed with two spaces of indent per level, so S's three files
            // sit one level below S.
            Assert.EndsWith("download Ok: the device holds " + n + "  AddOnConfiguration (RID 0x16)" + n + "    OpcUaAddOn (RID 0x85)" + n +
                            "      S (RID 0x89460020)" + n + "        S_ASMBinary (RID 0x89460021)" + n + "        S_DataMapping (RID 0x89460022)" + n +
                            "        S_ESData (RID 0x89460023)", result);
        }

        [Fact]
        public void O9_AFailedCompileStopsTheDownload()
        {
            // Adding AsmMaxNodesDetermination of 1 makes the compile of S fail, and the download
            // stops with the compile's error.
            string project = CompileProject.Replace("<attribute name='OpcUaFeatures' value='4'/>", "<attribute name='OpcUaFeatures' value='4'/><attribute name='AsmMaxNodesDetermination' value='1'/>");
            Assert.Equal("compile ERROR: S not compiled", HostFixture.Start(project).Run("O9", "A", "S", File("machine.xml", NodeSet)));
        }

        [Fact]
        public void O10_TheUploadRecreatesTheServerInterfaceFromTheDevice()
        {
            // a controller of type S7ControllerTargetData: the upload asks it for its unit container
            string result = (string)HostFixture.Start(CompileProject.Replace("type='Plc'", "type='S7ControllerTargetData'")).Run("O10", "A", "S", File("machine.xml", NodeSet));
            // The rebuilt interface is marked new and keeps its subtype, author W and the full
            // nodeset.
            Assert.EndsWith("upload Ok: A/UA/Servers/S (new) (OpcUa.ServerConfiguration, author W, nodeset of " + NodeSet.Length + " bytes)", result);
        }

        [Fact]
        public void O6_ANodeMappedToPlcDataTheControllerLacksIsAFault()
        {
            // The mapping argument joins a node id and a controller tag name with '='. Missing_Tag
            // does not exist on A, so the mapping is reported as a fault.
            string result = (string)HostFixture.Start(CompileProject).Run("O6", "S", File("machine.xml", NodeSet), "http://welrator.example/Test/;i=2=Missing_Tag");
            Assert.Equal("checked 1 mapped nodes: http://welrator.example/Test/;i=2 -> Missing_Tag (fault)", result);
        }

        [Fact]
        public void O5_AMappingIntoARenamedDataBlockFollowsItsNewName()
        {
            const string project = "<project><object type='Plc' name='A'><object type='FolderData' name='UA'><attribute name='Subtype' value='OpcUaFolderData'/>" +
                "<object type='FolderData' name='Servers'><attribute name='Subtype' value='OpcUaServerFolderData'/>" +
                "<object type='Siemens.Welrator.OpcUa.Model.OpcUaServerConfigurationData' name='S'><attribute name='Subtype' value='OpcUa.WelratorInterface'/></object>" +
                "</object></object><object type='DataBlock' name='DB'/><object type='DataBlock' name='DB_old'/></object></project>";
            // A second variable, Old, is appended so that one mapping can point into DB_old.
            string nodeSet = NodeSet.Replace("</UANodeSet>", "<UAVariable NodeId='ns=1;i=3' BrowseName='1:Old' DataType='i=4' ParentNodeId='ns=1;i=1'><DisplayName>Old</DisplayName></UAVariable></UANodeSet>");
            // DB is renamed Line, and each later argument maps a node to a data block member.
            string result = (string)HostFixture.Start(project).Run("O5", "S", File("machine.xml", nodeSet), "DB", "Line", "http://welrator.example/Test/;i=2=\"DB\".Speed", "http://welrator.example/Test/;i=3=\"DB_old\".Speed");
            // Only the mapping into the renamed DB follows the new name, written with both parts
            // quoted. The mapping into DB_old is left as given.
            Assert.Equal("DB renamed Line: http://welrator.example/Test/;i=2 -> \"Line\".\"Speed\", http://welrator.example/Test/;i=3 -> \"DB_old\".Speed", result);
        }

        /// <summary>The client project with the controller's system types the compile fills (the session's connect info, the node id).</summary>
        private static string CompileClientProject => ClientProject.Replace("</object></project>",
            "<object type='DataType' name='OPC_UA_SessionConnectInfo'>" + string.Concat(new[]
            {
                "SessionName", "ApplicationName", "SecurityMsgMode", "SecurityPolicy", "ServerUri", "CheckServerCertificate", "TransportProfile",
                "UserIdentityTokenType", "UserTokenParam1", "UserTokenParam2", "CertificateID", "SessionTimeout", "MonitorConnection",
            }.Select(m => "<object type='Member' name='" + m + "'/>")) +
            "<object type='Member' name='LocaleIDs'><attribute name='DataTypeName' value='Array[1..5] of String'/></object></object>" +
            "<object type='DataType' name='OPC_UA_NodeID'><object type='Member' name='NamespaceIndex'/><object type='Member' name='Identifier'/>" +
            "<object type='Member' name='IdentifierType'/></object></object></project>");

        [Fact]
        public void O13_ServerNodesInAReadListCompileIntoTheConfigurationTheListsDataTypeAndTheStorageBlock()
        {
            // The arguments drop the variable Speed from the nodeset into the Read list, then
            // check and compile.
            string result = (string)HostFixture.Start(CompileClientProject).Run("O13", "PLC_1/Clients", "Read", "check", File("machine.xml", NodeSet), "Speed");
            string[] lines = result.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
            // the dropped node takes the controller's type and passes the editor's check
            Assert.Equal("Read list holds Speed (Int)", lines[0]);
            Assert.EndsWith("(Read list); ClientInterface_ConsistencyCheck_Completed (0, 0)", lines[1]);
            Assert.Equal("compile OK: Compile Client Interface", lines[2]);
            // lines[3] shows the namespace URI of the first namespace and the one node's index,
            // identifier and identifier type in the configuration block.
            Assert.Contains("Namespaces.NamespaceURIs.NamespaceURIs[0] = WSTRING#'http://welrator.example/Test/', Namespaces.NamespaceCount = 1, " +
                            "ReadLists.Read list.NodeCount = 1, ReadLists.Read list.Nodes.Nodes[0].NamespaceIndex = 0, " +
                            "ReadLists.Read list.Nodes.Nodes[0].Identifier = WSTRING#'2', ReadLists.Read list.Nodes.Nodes[0].IdentifierType = 0", lines[3]);
            Assert.Equal("data type PLC_1/PLC data types/Client Interface.Read list: Speed Int", lines[5]);
            // With one node, the storage arrays run from 0 to 0.
            Assert.Equal("Client Interface_Data variables: Read list [Variable Client Interface.Read list, NodeStatusList Array[0..0] of DWord, TimeStamps Array[0..0] of LDT]", lines[6]);
        }

        [Fact]
        public void O13_ANodeNameTooLongForADataTypeMemberFailsTheCompile()
        {
            // A display name of 129 characters is used for the dropped node.
            string name = new string('N', 129);
            string nodeSet = NodeSet.Replace("<DisplayName>Speed</DisplayName>", "<DisplayName>" + name + "</DisplayName>");
            string[] lines = ((string)HostFixture.Start(CompileClientProject).Run("O13", "PLC_1/Clients", "Read", "check", File("machine.xml", nodeSet), name))
                .Split(new[] { Environment.NewLine }, StringSplitOptions.None);
            // The compile fails for the over-long display name, naming the list that holds it.
            Assert.Equal("compile ERROR: Compile Client Interface; ClientError_DisplayNameExceedsMaxLength (Read list)", lines[2]);
        }

        /// <summary>
        /// Tag Motor_On is a Bool. Data block DB has an Int member, a String[20] member and an
        /// array of Int, which give one scalar, one string and one array node when dragged.
        /// </summary>
        private const string TagProject =
            "<project><object type='Plc' name='A'><object type='FolderData' name='UA'><attribute name='Subtype' value='OpcUaFolderData'/>" +
            "<object type='FolderData' name='Servers'><attribute name='Subtype' value='OpcUaServerFolderData'/>" +
            "<object type='Siemens.Welrator.OpcUa.Model.OpcUaServerConfigurationData' name='S'><attribute name='Subtype' value='OpcUa.WelratorInterface'/></object>" +
            "</object></object><object type='TagTable' name='Tags'><object type='Tag' name='Motor_On'><attribute name='DataTypeName' value='Bool'/></object></object>" +
            "<object type='DataBlock' name='DB'><object type='Member' name='Speed'><attribute name='DataTypeName' value='Int'/></object>" +
            "<object type='Member' name='Recipe'><attribute name='DataTypeName' value='String[20]'/></object>" +
            "<object type='Member' name='Table'><attribute name='DataTypeName' value='Array[1..2] of Int'/></object></object></object></project>";

        [Fact]
        public void O4_DraggedTagsAndDataBlockMembersAreSavedAsMappedVariablesOfTheInterface()
        {
            string n = Environment.NewLine;
            // Dragging the tag and the block yields four nodes, one variable each.
            string result = (string)HostFixture.Start(TagProject).Run("O4", "A/UA/Servers/S", "A/Tags/Motor_On", "A/DB");
            // The saved interface also holds a ServerInterfaces object and S. Each variable maps
            // to its quoted source, and the types convert Bool to Boolean and Int to Int16.
            Assert.Equal("dragged 4 nodes, saved:" + n + "  UAObject 1:ServerInterfaces (ns=1;i=2)" + n + "  UAObject 1:S (ns=1;i=1)" + n +
                         "  UAVariable 1:Motor_On (ns=1;i=3, Boolean) -> \"Motor_On\"" + n + "  UAVariable 1:Speed (ns=1;i=4, Int16) -> \"DB\".\"Speed\"" + n +
                         "  UAVariable 1:Recipe (ns=1;i=5, String) -> \"DB\".\"Recipe\"" + n + "  UAVariable 1:Table (ns=1;i=6, Int16) -> \"DB\".\"Table\"", result);
        }

        [Fact]
        public void O4_ATagDroppedOntoADataBlockObjectOfTheInterfaceIsSaved()
        {
            Host host = HostFixture.Start(TagProject);
            // O4 with no drag sources only creates the interface's stored file, which this test
            // then drops into directly.
            host.Run("O4", "A/UA/Servers/S");
            var factory = ((Siemens.Welrator.OpcUa.BusinessLogic.Base.IOpcUaService)host.WorkingContext.DlcManager.Load("Siemens.Welrator.OpcUa.BusinessLogic.Base.OpcUaServiceDlc")).ServiceFactory;
            string id = host.Object("A/UA/Servers/S").Id.ToString();
            // The element factory and the drag-drop service are bound to S's id, so both work on
            // S's node lists.
            var elements = new Siemens.Welrator.OpcUa.BusinessLogic.Services.NodeServices.SimaticElementNodeFactory(id, factory);
            Func<string, System.Collections.Generic.List<Siemens.Welrator.OpcUa.BusinessLogic.Nodes.UaDataSimaticNode>> dragged = path => new System.Collections.Generic.List<Siemens.Welrator.OpcUa.BusinessLogic.Nodes.UaDataSimaticNode>
                { (Siemens.Welrator.OpcUa.BusinessLogic.Nodes.UaDataSimaticNode)Siemens.Welrator.OpcUa.BusinessLogic.Nodes.NodeFactory.ConvertToUaDataNode(elements.CreateSimaticElementNode(host.Object(path), null, host.Object("A")), null, factory, id) };
            var dragDrop = factory.GetService<Siemens.Welrator.OpcUa.BusinessLogic.Services.IListNodeFactoryService>().GetService<Siemens.Welrator.OpcUa.BusinessLogic.Services.IDragDropNodeService>(id);
            var dataBlock = dragged("A/DB");
            // The data block is dropped as a new Simatic node list at position 0.
            dragDrop.DragDrop(dataBlock, 0, (Siemens.Automation.Basics.Browsing.IBrowsable)null, Siemens.Welrator.OpcUa.BusinessLogic.ServerInterfaceListTypes.Types.SimaticNodeList, null);
            // The tag is then dropped onto the data block's node taken from that first drop.
            dragDrop.DragDrop(dragged("A/Tags/Motor_On"), (object)dataBlock[0], null);
            using (var stream = ((Siemens.Automation.ObjectFrame.CoreBlob)host.Object("A/UA/Servers/S").GetAttribute("ServerInterfaceFile")).GetStream(Siemens.Automation.ObjectFrame.BlobMode.Standard, FileAccess.Read))
            {
                // The stored file is read back, and only elements whose local name starts with UA
                // are listed, in file order.
                Assert.Equal("1:ServerInterfaces, 1:S, 1:Motor_On, 1:DB, 1:Speed, 1:Recipe, 1:Table", string.Join(", ", System.Xml.Linq.XDocument.Load(stream).Root.Elements()
                    .Where(e => e.Name.LocalName.StartsWith("UA")).Select(e => (string)e.Attribute("BrowseName"))));
            }
        }

        [Fact]
        public void O6_ANodeMappedToAnExistingTagOfItsTypePassesWhileOneOfAnotherTypeIsAFault()
        {
            // the structure provider finds the PLC data in a controller of type S7ControllerTargetData
            string project = TagProject.Replace("type='Plc'", "type='S7ControllerTargetData'").Replace("OpcUa.WelratorInterface", "OpcUa.ServerConfiguration");
            // The variable On has the same DataType as Speed.
            string nodeSet = NodeSet.Replace("</UANodeSet>", "<UAVariable NodeId='ns=1;i=3' BrowseName='1:On' DataType='i=4' ParentNodeId='ns=1;i=1'><DisplayName>On</DisplayName></UAVariable></UANodeSet>");
            string result = (string)HostFixture.Start(project).Run("O6", "A/UA/Servers/S", File("machine.xml", nodeSet), "http://welrator.example/Test/;i=2=\"DB\".Speed", "http://welrator.example/Test/;i=3=Motor_On");
            // Speed matches the Int member and passes, while On mapped to the Bool tag Motor_On is
            // a fault.
            Assert.Equal("checked 2 mapped nodes: http://welrator.example/Test/;i=2 -> \"DB\".Speed (ok), http://welrator.example/Test/;i=3 -> Motor_On (fault)", result);
        }

        [Fact]
        public void O5R_RenamingATagInterfaceRenamesTheNamespaceOfItsStoredNodesetAndKeepsTheMappings()
        {
            string n = Environment.NewLine;
            // O5R drags the tag into S, then renames S to Line.
            string result = (string)HostFixture.Start(TagProject).Run("O5R", "A/UA/Servers/S", "Line", "A/Tags/Motor_On");
            Assert.StartsWith("dragged 1 nodes, saved in namespace urn:S" + n + "S renamed Line, namespace urn:Line:" + n, result);
            Assert.EndsWith(n + "  UAVariable 1:Motor_On (ns=1;i=3, Boolean) -> \"Motor_On\"", result);
        }

        [Fact]
        public void O6_AWritableNodeMappedToATagPassesOnlyWhenTheTagIsWritable()
        {
            // A second Bool tag, Locked, is added with ExternalWritable set to false.
            string project = TagProject.Replace("type='Plc'", "type='S7ControllerTargetData'").Replace("OpcUa.WelratorInterface", "OpcUa.ServerConfiguration")
                .Replace("</object></object><object type='DataBlock'", "</object><object type='Tag' name='Locked'><attribute name='DataTypeName' value='Bool'/>" +
                         "<attribute name='ExternalWritable' value='false'/></object></object><object type='DataBlock'");
            // Both variables get DataType i=1 and AccessLevel 3, so both ask for write access.
            string nodeSet = NodeSet.Replace("DataType='i=4'", "DataType='i=1' AccessLevel='3'").Replace("</UANodeSet>",
                "<UAVariable NodeId='ns=1;i=3' BrowseName='1:Lock' DataType='i=1' AccessLevel='3' ParentNodeId='ns=1;i=1'><DisplayName>Lock</DisplayName></UAVariable></UANodeSet>");
            string result = (string)HostFixture.Start(project).Run("O6", "A/UA/Servers/S", File("machine.xml", nodeSet), "http://welrator.example/Test/;i=2=Motor_On", "http://welrator.example/Test/;i=3=Locked");
            // The writable tag passes and Locked is a fault, which isolates writability from type.
            Assert.Equal("checked 2 mapped nodes: http://welrator.example/Test/;i=2 -> Motor_On (ok), http://welrator.example/Test/;i=3 -> Locked (fault)", result);
        }

        [Fact]
        public void O2_AnInterfaceAddedFromAFileCountsAgainstTheLimitOfServerConfigurations()
        {
            Host host = HostFixture.Start(Project);
            // Ten ServerConfiguration interfaces are created, each answering Ok.
            for (int i = 0; i < 10; i++)
            {
                Assert.StartsWith("Ok", (string)host.Run("O1", Folder, "OpcUa.ServerConfiguration", "S" + i));
            }
            host.Run("O2", Folder, File("machine.xml", NodeSet), "Machine");
            // The count stays at 10 after O2, so adding an interface from a file was refused.
            Assert.Equal(10, host.Object(Folder).Children.Count());
        }

        [Fact]
        public void O16_AScriptSettingEnabledAmongPropertiesSwitchesTheInterfaceByThatValue()
        {
            Host host = HostFixture.Start(Project);
            // O16 with only a name creates the interface S that the command then targets.
            Assert.StartsWith("Ok", (string)host.Run("O16", Folder, "S"));
            var handler = (Siemens.Automation.CommonServices.ICommandTarget)host.WorkingContext.DlcManager.Load("Siemens.Welrator.OpcUa.BusinessLogic.Openness.CommandHandler");
            var properties = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, object>> { new System.Collections.Generic.KeyValuePair<string, object>("Enabled", false) };
            var command = host.CommandProcessor.CreateCommand("Common.SetProperties", new System.Collections.ArrayList { host.Object(Folder + "/S") },
                new Siemens.Automation.Basics.NameObjectCollection { ["Properties"] = properties }, handler);
            var result = host.CommandProcessor.Execute(command, Siemens.Automation.Basics.DataBinding.CommandProcessingStrategy.Synchronous).CommandResult;
            Assert.Equal(Siemens.Automation.CommonServices.CommandReturnCodes.Ok, result.ReturnCode);
            // Enabled=false is written to S as IncludeForDownload=false.
            Assert.Equal(false, host.Object(Folder + "/S").GetAttribute("IncludeForDownload"));
        }

        [Fact]
        public void O13_AClientWithACertificateIsCompiledWhenTheHardwareConfigurationOffersNoFacade()
        {
            Host host = StartExample();
            // The client comes from the project file that StartExample reads.
            var client = host.Object("Project1/PLC_1/OPC UA communication/Client interfaces/Client from V15");
            client.SetAttribute("CertificateID", 1L);
            client.SetAttribute("LocaleID0", "en-US");
            ((Siemens.Automation.Basics.DlcManager)host.WorkingContext.DlcManager).Provide("Siemens.Welrator.HwConfiguration.Basics.Basics.EvvazaBasicsFacade", null);
            Assert.Equal("OK", CompileClient(host, client));
        }

        [Fact]
        public void O13_DataBlocksTheUserDeletedAreMadeAgainUnderTheNamesTheyHadAtTheLastCompile()
        {
            Host host = StartExample();
            var client = host.Object("Project1/PLC_1/OPC UA communication/Client interfaces/Client from V15");
            // The client's two data blocks are renamed before the first compile, so that compile
            // records the new names.
            host.Object("Project1/PLC_1/Program blocks/Client from V15_Configuration").Name = "Line config";
            host.Object("Project1/PLC_1/Program blocks/Client from V15_Data").Name = "Line data";
            CompileClient(host, client);
            // Both blocks are deleted after the compile, and the second compile must recreate
            // them.
            host.Object("Project1/PLC_1/Program blocks/Line config").Delete();
            host.Object("Project1/PLC_1/Program blocks/Line data").Delete();
            CompileClient(host, client);
            // The recreated blocks are found through their OpcUaConfigurationGuid attribute
            // matching the client's guid, and must carry the renamed names.
            Assert.Equal(new[] { "Line config", "Line data" }, host.Object("Project1/PLC_1").Descendants()
                .Where(b => b.IsTypeOf("DataBlock") && b.GetAttribute("OpcUaConfigurationGuid") as string == client.Guid.ToString()).Select(b => b.Name));
        }

        private static Host StartExample()
        {
            // The project file is read from the test assembly's base directory.
            return HostFixture.Start(System.IO.File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "part006.project.xml")));
        }

        /// <summary>The part's client compile of one client interface, as the controller's compile hands it on: its result.</summary>
        private static string CompileClient(Host host, Siemens.Automation.ObjectFrame.ICoreObject client)
        {
            // The request is built from the host's working context and the loaded OPC UA service.
            var request = new Siemens.Welrator.OpcUa.BusinessLogic.Services.CompileService.ClientCompileRequest(host.WorkingContext,
                (Siemens.Welrator.OpcUa.BusinessLogic.Base.IOpcUaService)host.WorkingContext.DlcManager.Load("Siemens.Welrator.OpcUa.BusinessLogic.Base.OpcUaServiceDlc"));
            // Init is given a message path factory over the default feedback context and a
            // Compiled holding the one client.
            request.Init(null, new Siemens.Automation.ObjectFrame.MessagePathFactory(host.FeedbackService.DefaultContext), null, new Compiled(client), null);
            // The compile's result is returned as text, for example OK.
            return request.Compile().ToString();
        }

        /// <summary>The objects a compile run is given: one client interface of its controller.</summary>
        private sealed class Compiled : Siemens.Automation.DomainServices.ICompileData
        {
            public Compiled(Siemens.Automation.ObjectFrame.ICoreObject client)
            {
                ObjectsToCompile = new System.Collections.Generic.List<Siemens.Automation.ObjectFrame.ICoreObject> { client };
                // CompileBase is the controller that holds the client, found through GetTarget.
                CompileBase = client.GetTarget();
            }

            public System.Collections.Generic.IList<Siemens.Automation.ObjectFrame.ICoreObject> ObjectsToCompile { get; }

            public Siemens.Automation.ObjectFrame.ICoreObject CompileBase { get; }
        }

        /// <summary>A call's property page whose fields offer intellisense with no keywords yet.</summary>
        private class IntellisensePage : Siemens.Welrator.PlcLanguages.TechnologicalService.PropertyPageSupport, Siemens.Welrator.PlcLanguages.TechnologicalService.IPropertyPageSupport
        {
            /// <summary>
            /// The base is built with four nulls, so only the members overridden here are safe to
            /// use.
            /// </summary>
            public IntellisensePage() : base(null, null, null, null) { }

            /// <summary>
            /// new hides the base member, but because the class lists IPropertyPageSupport again,
            /// calls through that interface reach this method.
            /// </summary>
            public new Siemens.Welrator.PlcLanguages.TechnologicalService.IIntellisenseSupport GetIntellisenseSupport(string parameterName) => new Intellisense();
        }

        private class Intellisense : Siemens.Welrator.PlcLanguages.TechnologicalService.IIntellisenseSupport
        {
            public dynamic SolutionProvider { get; set; }

            /// <summary>
            /// Keywords starts as an empty list and is never null, giving the adapter "no keywords
            /// yet".
            /// </summary>
            public dynamic Keywords { get; set; } = new System.Collections.Generic.List<Siemens.Automation.DomainServices.Interfaces.IIntellisenseKeyword>();
        }

        [Fact]
        public void OperandPropertyAdapter_AFieldWhoseIntellisenseOffersNoKeywordsYetGetsAnEmptyCompletionList()
        {
            // The adapter has an empty getter and a setter that does nothing, and uses the
            // intellisense page above for tag_Timeout.
            var adapter = new Siemens.Welrator.OpcUa.BusinessLogic.PropertyAdapters.OperandPropertyAdapter<string>("tag_Timeout", a => string.Empty, (a, v) => { },
                new Siemens.Welrator.OpcUa.BusinessLogic.CommandHelper(null), typeof(Siemens.Welrator.OpcUa.Resources.BusinessLogic), pageSupport: new IntellisensePage());
            // An intellisense source with no keywords gives an empty list rather than null or an
            // exception.
            Assert.Empty(adapter.RetrieveCompletomaticList());
        }
}
}
