/*
 * xUnit tests that start a host on a small XML project, run one numbered job of the OPC UA
 * user-interface part through it and check the text the job returns. Each test builds its project
 * from the string constants below, often changed with string Replace, and passes paths, file names
 * and user answers as the job's arguments. Some tests also read the project afterwards through the
 * host, or reach the part's own classes by reflection on its loaded assembly. Files that a job
 * imports or exports live in a temporary folder made for each test instance and removed after it.
 */
using Xunit;

namespace Welrator.Tests
{
    /// <summary>The jobs of part 008 (OPC UA user interface), run through the start.</summary>
    public class Part008Tests : System.IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance of the test class for each test, so every test gets its own
        /// folder. The "N" format writes the Guid as 32 hex digits with no hyphens, which keeps the
        /// folder name free of separators.
        /// </summary>
        private readonly string m_Folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "part008-" + System.Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Creates the folder before any test body runs, so the File helper can write into it.
        /// </summary>
        public Part008Tests()
        {
            System.IO.Directory.CreateDirectory(m_Folder);
        }

        /// <summary>
        /// xUnit calls Dispose after each test. The recursive delete also removes any imported or
        /// exported files the job left in the folder.
        /// </summary>
        public void Dispose()
        {
            System.IO.Directory.Delete(m_Folder, true);
        }

        /// <summary>
        /// Returns a path inside the test folder and writes the content only when some is given.
        /// With no content, no file is created: the tests use this to name a nodeset that must not
        /// exist, or an export target the job has to create itself.
        /// </summary>
        private string File(string name, string content = null)
        {
            string path = System.IO.Path.Combine(m_Folder, name);
            if (content != null)
            {
                System.IO.File.WriteAllText(path, content);
            }
            return path;
        }

        /// <summary>
        /// A project P with controller PLC_1 that holds an empty server folder, a client folder
        /// with Client_1, and a tag table with the Bool tag Motor_On. The controller's server
        /// address is port 4840 on the local host, which the U11 tests rely on.
        /// </summary>
        private const string Project =
            "<project><object type='Project' name='P'><object type='Plc' name='PLC_1'>" +
            "<attribute name='MaxServerInterfacesDetermination' value='2'/><attribute name='OpcUaServerAddress' value='opc.tcp://127.0.0.1:4840'/>" +
            "<object type='Folder' name='OpcUaServerFolderData'/><object type='Folder' name='OpcUaClientFolderData'>" +
            "<object type='Siemens.Welrator.OpcUa.Model.OpcUaClientConfigurationData' name='Client_1'><attribute name='DNSServerAddress' value='127.0.0.1'/></object></object>" +
            "<object type='TagTable' name='Default tag table'><object type='Tag' name='Motor_On'><attribute name='DataTypeName' value='Bool'/></object></object>" +
            "</object></object></project>";

        [Fact]
        public void U1_EditObjectOpensTheServerEditorWithItsDomainLogic()
        {
            // Run takes the job's name and then its arguments, here the path of the server folder,
            // and returns an object that the tests cast to the job's text report.
            string result = (string)HostFixture.Start(Project).Run("U1", "P/PLC_1/OpcUaServerFolderData");
            Assert.Contains("frame OpcUaSimaticReferenceEditorView_1 (OpcUaServerEditorView, ServerInterfaceEditorDomainLogic): Server Interface", result);
        }

        [Fact]
        public void U3_TheNewServerInterfaceDialogAddsTheVendorInterfaceOnOk()
        {
            // With no further arguments the dialog is confirmed with OK, and the report ends with
            // the path and type of the interface added under the folder.
            string result = (string)HostFixture.Start(Project).Run("U3", "P/PLC_1/OpcUaServerFolderData");
            Assert.Contains("dialog NewServerInterfaceDialogView, pressed OK", result);
            Assert.EndsWith(": P/PLC_1/OpcUaServerFolderData/ServerInterface_1 (Siemens.Welrator.OpcUa.Model.OpcUaServerConfigurationData)", result);
        }

        [Fact]
        public void U3_CancellingTheDialogAddsNoInterface()
        {
            // The host is kept in a variable so the project can be inspected after the job.
            var host = HostFixture.Start(Project);
            // The third argument is the user's answer: the dialog is closed with Cancel, the
            // report's last line reads Cancel, and the folder must then have no children.
            string result = (string)host.Run("U3", "P/PLC_1/OpcUaServerFolderData", "Cancel");
            Assert.EndsWith("pressed Cancel" + System.Environment.NewLine + "Cancel", result);
            Assert.Empty(host.Object("P/PLC_1/OpcUaServerFolderData").Children);
        }

        [Fact]
        public void U3_TheCompanionSpecificationPathAddsTheInterfaceWithTheNodesetImported()
        {
            // The third argument is a nodeset file written with content. The new interface is
            // named after the file, so Pumps.xml gives Pumps, and the report lists the nodeset's
            // one object row.
            string result = (string)HostFixture.Start(Project).Run("U3", "P/PLC_1/OpcUaServerFolderData", File("Pumps.xml", NodeSet));
            Assert.Contains("entry Client Interface (CompanionSpec), import Pumps.xml: name Pumps", result);
            Assert.Contains("/Pumps (Siemens.Welrator.OpcUa.Model.OpcUaServerConfigurationData), subtype OpcUa.ServerConfiguration", result);
            Assert.EndsWith("of Pumps: 1 rows: Machine | http://welrator.example/Test/;i=1 | Machine | Object | - - -", result);
        }

        [Fact]
        public void U3_TheReferenceEntryPickedAgainAddsAReferenceNamespace()
        {
            // The extra answers pick the companion-specification entry and then the reference
            // entry, so the interface is added with the ReferenceNamespace subtype in place of
            // ServerConfiguration.
            string result = (string)HostFixture.Start(Project).Run("U3", "P/PLC_1/OpcUaServerFolderData", File("Pumps.xml", NodeSet), "CompanionSpec", "Reference");
            Assert.Contains("/Pumps (Siemens.Welrator.OpcUa.Model.OpcUaServerConfigurationData), subtype OpcUa.ReferenceNamespace", result);
        }

        [Fact]
        public void U3_AMissingNodesetIsRefusedByTheImportBoxAndNothingIsAdded()
        {
            var host = HostFixture.Start(Project);
            // File is called without content, so Missing.xml is never written. The import box
            // reports the path as invalid, OK stays disabled, and the job ends with Cancel.
            string result = (string)host.Run("U3", "P/PLC_1/OpcUaServerFolderData", File("Missing.xml"));
            Assert.Equal("dialog NewServerInterfaceDialogView, pressed OK (disabled)" + System.Environment.NewLine
                + "entry Client Interface (CompanionSpec), import Missing.xml: The selected path is invalid." + System.Environment.NewLine + "Cancel", result);
            Assert.Empty(host.Object("P/PLC_1/OpcUaServerFolderData").Children);
        }

        [Fact]
        public void U1_U5_AnObjectOfTheWrongKindIsNotHandled()
        {
            var host = HostFixture.Start(Project);
            Assert.Equal("NotHandled", host.Run("U1", "P/PLC_1/Default tag table"));
            // a tag table in place of the server folder: the part adds no interface, so nothing is imported or exported
            Assert.Equal("NotHandled", host.Run("U5", "P/PLC_1/Default tag table", File("nodeset.xml", NodeSet), File("export.xml")));
            // Assert.Single fails unless the tag table has exactly one child, so this checks that
            // the tag table still holds only Motor_On after both jobs.
            Assert.Equal("Motor_On", Assert.Single(host.Object("P/PLC_1/Default tag table").Children).Name);
        }

        [Fact]
        public void U9_U12_AnObjectOfTheWrongKindGetsThePartsAnswer()
        {
            var host = HostFixture.Start(Project);
            // On the same tag table, U12 reports NotHandled while U9 still edits the object and
            // reports Ok.
            Assert.Equal("NotHandled", host.Run("U12", "P/PLC_1/Default tag table"));
            Assert.Equal("edit Default tag table: Ok", host.Run("U9", "P/PLC_1/Default tag table"));
        }

        [Fact]
        public void U4_AddsAServerConfigurationInTheServerFolder()
        {
            // U4 adds the interface under the default name "Server Interface", where the U3 dialog
            // path names it ServerInterface_1.
            string result = (string)HostFixture.Start(Project).Run("U4", "P/PLC_1/OpcUaServerFolderData");
            Assert.EndsWith(": P/PLC_1/OpcUaServerFolderData/Server Interface (Siemens.Welrator.OpcUa.Model.OpcUaServerConfigurationData)", result);
        }

        /// <summary>The editors find an interface in the controller's OPC UA folder by the folders' subtypes.</summary>
        private const string UaProject = "<project><object type='Project' name='P'><object type='Plc' name='PLC_1'><attribute name='MaxServerInterfacesDetermination' value='2'/>" +
            "<object type='FolderData' name='UA'><attribute name='Subtype' value='OpcUaFolderData'/><object type='Folder' name='OpcUaServerFolderData'>" +
            "<attribute name='Subtype' value='OpcUaServerFolderData'/></object></object></object></object></project>";

        [Fact]
        public void U6_TheServerEditorRefreshesAndExpandsTheRowsOfItsGrid()
        {
            // The nodeset holds an object with one variable below it, so the grid shows one row
            // collapsed and two rows once expanded.
            string nodeset = File("nodeset.xml", NodeSetWithVariable);
            // The path runs through the UA folder, because in UaProject the server folder sits
            // below it.
            string result = (string)HostFixture.Start(UaProject).Run("U6", "P/PLC_1/UA/OpcUaServerFolderData", nodeset);
            Assert.StartsWith("import Ok, editor OpcUaSimaticReferenceEditorView_1 of Server Interface: 1 rows: Machine", result);
            Assert.Contains("RefreshGrid: SUCCESS: 1 rows: Machine | http://welrator.example/Test/;i=1 | Machine | Object", result);
            // The expanded grid adds the variable MotorOn below Machine, and the test expects it
            // with type Bool and access RD/WR.
            Assert.Contains("ExpandCollapseServerInterfaceGrid: SUCCESS: 2 rows: Machine | http://welrator.example/Test/;i=1 | Machine | Object | - - -; MotorOn | http://welrator.example/Test/;i=2 | MotorOn | Bool | RD/WR", result);
        }

        [Fact]
        public void U9_TheClientEditorOpensItsInterfaceTreeAndReadWriteViews()
        {
            // The argument is the bare client name, not a path. The client editor opens three
            // frames: tree, editor and read/write view.
            string result = (string)HostFixture.Start(Project).Run("U9", "Client_1");
            Assert.Contains("frame OpcUaEditorView (OpcUaTreeView, ClientInterfaceEditorDomainLogic): Client_1", result);
            Assert.Contains("frame OpcUaEditorView_2 (OpcUaEditorView, ClientInterfaceEditorDomainLogic)", result);
            Assert.Contains("frame OpcUaEditorView_3 (OpcUaReadWriterView, ClientInterfaceEditorDomainLogic)", result);
            // The tree's seven rows are the data-access root, the read, write and method list
            // folders, and one row in each folder that adds a new list.
            Assert.EndsWith("tree: 7 rows: DataAccessNode; ReadLists; Add_New_Readlist; WriteLists; Add_New_Writelist; MethodLists; Add_New_Methodlist", result);
        }

        [Fact]
        public void U9_TheClientEditorImportsANodesetOfflineAndShowsItsServerNodes()
        {
            string nodeset = File("nodeset.xml", NodeSetWithVariable);
            // The nodeset is imported from a file, so the client stays offline (online False) yet
            // lists the server node Machine.
            string result = (string)HostFixture.Start(Project).Run("U9", "Client_1", nodeset);
            Assert.EndsWith("import nodeset.xml in OpcUaEditorView_2 (data source From file): Ok, ImportOpenDialog pressed ImportOk: online False, server nodes: Machine (http://welrator.example/Test/;i=1)", result);
        }

        [Fact]
        public void U13_TheDataServiceAndTheResolversAreOffered()
        {
            // U13 takes no arguments and reports the services the part offers, each with the
            // interface it is registered under.
            string result = (string)HostFixture.Start(Project).Run("U13");
            Assert.Contains("DataServiceDlc: DataService", result);
            Assert.Contains("TreeNodeClipboardResolverServiceDlc: IObjectResolver", result);
        }

        [Fact]
        public void U15_TheGeneralTabShowsTheSelectedServerInterfaceThroughItsController()
        {
            string result = (string)HostFixture.Start(Project).Run("U15", "P/PLC_1/OpcUaServerFolderData");
            // The General tab is built from a view and a controller and shows the interface that
            // the job selects in the server folder.
            Assert.StartsWith("General tab (GeneralTabViewDlc, GeneralTabViewControllerDlc) of Server Interface: General: UserControl with ", result);
        }

        [Fact]
        public void U16_TheFeedbackControlAnswersWithTheOptionChecked()
        {
            // With the argument "2", the report shows two progress steps out of 2 and ends with
            // the answer Button2.
            string result = (string)HostFixture.Start(Project).Run("U16", "2");
            Assert.StartsWith("progress Export: steps 1, 2 of 2, cancelable True, ended True", result);
            Assert.EndsWith("answer: Button2", result);
        }

        [Fact]
        public void U2_GoToListSelectsTheListInTheClientEditorsTree()
        {
            // The client folder receives a read list, and GoToList selects it below the ReadLists
            // folder, after the row that adds a new list.
            string result = (string)HostFixture.Start(Project).Run("U2", "P/PLC_1/OpcUaClientFolderData");
            Assert.Contains("GoToList: Ok, selected: Read list; tree: ReadLists [Add_New_Readlist, Read list]", result);
            Assert.Contains("GoToDuplicateList: Normal, selected: Read list;", result);
        }

        /// <summary>
        /// A nodeset with one namespace and one object. NodeId ns=1 refers to the first URI under
        /// NamespaceUris, which is why the reports show that URI followed by ";i=1".
        /// </summary>
        private const string NodeSet =
            "<UANodeSet xmlns='http://opcfoundation.org/UA/2011/03/UANodeSet.xsd'><NamespaceUris><Uri>http://welrator.example/Test/</Uri></NamespaceUris>" +
            "<UAObject NodeId='ns=1;i=1' BrowseName='1:Machine'><DisplayName>Machine</DisplayName></UAObject></UANodeSet>";

        /// <summary>
        /// The same nodeset with a variable whose ParentNodeId puts it below the object. The tests
        /// expect it as MotorOn of type Bool with RD/WR access.
        /// </summary>
        private const string NodeSetWithVariable =
            "<UANodeSet xmlns='http://opcfoundation.org/UA/2011/03/UANodeSet.xsd'><NamespaceUris><Uri>http://welrator.example/Test/</Uri></NamespaceUris>" +
            "<UAObject NodeId='ns=1;i=1' BrowseName='1:Machine'><DisplayName>Machine</DisplayName></UAObject>" +
            "<UAVariable NodeId='ns=1;i=2' BrowseName='1:MotorOn' DataType='i=1' ParentNodeId='ns=1;i=1' AccessLevel='3'><DisplayName>MotorOn</DisplayName></UAVariable></UANodeSet>";

        [Fact]
        public void U11_TheClientGoesOnlineWithTheControllersServerDisconnectsAndConnectsAgain()
        {
            string nodeset = File("nodeset.xml", NodeSet);
            // FeedbackService is static, so its messages are cleared before the job so that the
            // check on AllMessages only sees what this run reported.
            Siemens.Automation.CommonServices.FeedbackService.Clear();
            // The arguments are the client folder, the server folder and a nodeset file. The
            // client connects to the address of PLC_1's server, port 4840.
            string result = (string)HostFixture.Start(Project).Run("U11", "P/PLC_1/OpcUaClientFolderData", "P/PLC_1/OpcUaServerFolderData", nodeset);
            Assert.Contains("pressed OK, endpoints found 2, OK: opc.tcp://127.0.0.1:4840, endpoint opc.tcp://127.0.0.1:4840 SignEncrypt: online True, server nodes: Machine (http://welrator.example/Test/;i=1)", result);
            // Disconnecting leaves the client offline with an empty list of server nodes, and the
            // next connect brings Machine back.
            Assert.Contains("disconnect: online False, server nodes: " + System.Environment.NewLine, result);
            Assert.Contains("connect: online True, server nodes: Machine (http://welrator.example/Test/;i=1)" + System.Environment.NewLine, result);
            // the configuration names certificate 1: the connect takes it from the store with its private key; the server's
            // certificate is trusted at the part's prompt
            Assert.Matches("certificates: client CN=Client Interface, thumbprint [0-9A-F]+, private key True; server certificate trusted$", result);
            // The trust prompt for the server certificate must appear among the feedback messages,
            // naming PLC_1 as the certificate's subject.
            Assert.Contains(Siemens.Automation.CommonServices.FeedbackService.AllMessages, m => m == "TrustServerCertificateMessage (LinkCertificateDetails CN=PLC_1, PLC_1)");
        }

        [Fact]
        public void U11_NoServerAtTheAddressKeepsTheClientOfflineAndTheConnectReportsTheSecurityCheck()
        {
            string nodeset = File("nodeset.xml", NodeSet);
            Siemens.Automation.CommonServices.FeedbackService.Clear();
            // The fourth argument overrides the address with port 4841, where no server is
            // reached: no endpoints are found, the dialog is left open and then closed, and the
            // client stays offline.
            string result = (string)HostFixture.Start(Project).Run("U11", "P/PLC_1/OpcUaClientFolderData", "P/PLC_1/OpcUaServerFolderData", nodeset, "opc.tcp://127.0.0.1:4841");
            Assert.Contains("endpoints found 0, left open, closed by the user: opc.tcp://127.0.0.1:4841, endpoint : online False", result);
            Assert.Contains("connect: online False, server nodes: " + System.Environment.NewLine, result);
            // The failed connect reports a message whose text starts with the security check's
            // name.
            Assert.Contains(Siemens.Automation.CommonServices.FeedbackService.AllMessages, m => m.StartsWith("Online_SecurityCheckFailed"));
        }

        [Fact]
        public void U5_TheServerInterfaceEditorExportsTheInterfaceToTheFileTheUserNames()
        {
            // The export target is only a path: the job must create the file, and the test reads
            // it afterwards.
            string export = File("export.xml");
            string nodeset = File("nodeset.xml", NodeSet);
            string result = (string)HostFixture.Start(Project).Run("U5", "P/PLC_1/OpcUaServerFolderData", nodeset, export);
            Assert.StartsWith("import Ok" + System.Environment.NewLine + "export Ok, pressed ", result);
            Assert.Contains(export + ": UANodeSet of ", result);
            // The exported file must hold the node id of the imported object, which shows the
            // interface's content reached the file.
            Assert.Contains("ns=1;i=1", System.IO.File.ReadAllText(export));
        }

        [Fact]
        public void U5_AMalformedNodesetIsNotImportedAndThePartSaysWhy()
        {
            string export = File("export.xml");
            string result = (string)HostFixture.Start(Project).Run("U5", "P/PLC_1/OpcUaServerFolderData", File("nodeset.xml", "<UANodeSet><UAObject>"), export);
            // the interface added stays empty: the import's answer carries the parser's error, and the part exports no empty interface
            Assert.StartsWith("import InternalError: ServerInterfaceGenericError (1, 22, , Unexpected end of file", result);
            // The report ends with "no file" and the export path, since no export file was
            // written.
            Assert.EndsWith("no file " + export, result);
        }

        [Fact]
        public void U5_AnExportIntoAFolderThatDoesNotExistFails()
        {
            // The path lies in the subfolder "missing", which is never created, so writing the
            // export fails.
            string export = File("missing/export.xml");
            string result = (string)HostFixture.Start(Project).Run("U5", "P/PLC_1/OpcUaServerFolderData", File("nodeset.xml", NodeSet), export);
            Assert.StartsWith("import Ok" + System.Environment.NewLine + "export Failed, pressed ", result);
            // As with the malformed nodeset, the report ends saying that no file exists at that
            // path.
            Assert.EndsWith("no file " + export, result);
        }

        [Fact]
        public void U7_TheInterfaceFromPlcDataOpensItsEditorAndElementViewerAndRunsTheirCommands()
        {
            // UaProject's controller has no program data, so the element viewer has nothing to
            // offer and the drop of Speed finds no element.
            string result = (string)HostFixture.Start(UaProject).Run("U7", "P/PLC_1/UA/OpcUaServerFolderData");
            Assert.Contains("frame OpcUaWelratorEditorView_1 (OpcUaWelratorEditorView, SimaticInterfaceEditorDomainLogic)", result);
            Assert.Contains("frame OpcUaWelratorEditorView_2 (OpcUaSimaticElementsView, SimaticInterfaceEditorDomainLogic)", result);
            // a controller without program blocks, tags, technology objects or software units: the element viewer has no folder to show
            Assert.Contains("element viewer OpcUaWelratorEditorView_2: 0 rows", result);
            // The editor starts with two rows: the interface's root and the row that adds a new
            // one.
            Assert.Contains("editor OpcUaWelratorEditorView_1 of Server Interface: 2 rows: Server Interface | ", result);
            // the new row lies below the interface's root row, before the row that adds a new one
            Assert.Contains("AddNewRow: DoneAutoSave: 3 rows: Server Interface | ", result);
            // In this project no element is named Speed, so the drop adds nothing and the grid
            // keeps its 3 rows.
            Assert.Contains("Drop:Speed: no element Speed: 3 rows: ", result);
            // with rows in the grid, the part enables the commands, and they run: the refresh shows the interface as the part stored it
            Assert.Contains("RefreshGrid: Ok: 1 rows: ServerInterfaces | ServerInterfaces | urn:Server Interface;i=2 | Folder | - - -" + System.Environment.NewLine, result);
            // After the consistency check the grid shows three rows: the ServerInterfaces folder
            // with i=2, the interface with i=1, and the added object with i=3.
            Assert.Contains("ConsistencyCheck: DoneAutoSave: 3 rows: ServerInterfaces | ServerInterfaces | urn:Server Interface;i=2 | Folder | - - -; "
                + "Server Interface | Server Interface | urn:Server Interface;i=1 | Folder | - - -; urn:Server Interface;i=3 | Object | - - -", result);
        }

        /// <summary>A controller with its system folders: a data block with a member, a tag table with a tag.</summary>
        private static readonly string PlcDataProject = UaProject.Replace("type='Plc'", "type='S7ControllerTargetData'").Replace("</object></object></object></project>",
            "</object><object type='FolderData' name='ProgramBlocksFolder'><attribute name='Subtype' value='ProgramBlocksFolder'/><object type='DataBlock' name='DB_Motor'>" +
            "<object type='Member' name='Speed'><attribute name='DataTypeName' value='Int'/></object></object></object>" +
            "<object type='FolderData' name='ControllerTagsFolder'><attribute name='Subtype' value='ControllerTagsFolder'/><object type='TagTable' name='Default tag table'>" +
            "<object type='Tag' name='Motor_On'><attribute name='DataTypeName' value='Bool'/></object></object></object>" +
            "<object type='FolderData' name='TechnologicalParamFolder'><attribute name='Subtype' value='TechnologicalParamFolder'/></object></object></object></project>");

        [Fact]
        public void U7_TheElementViewerShowsThePlcDataAndAMemberDroppedOnTheEditorBecomesAMappedVariable()
        {
            // The extra arguments are the editor commands run in order: two drops by element name,
            // then a refresh and a consistency check.
            string result = (string)HostFixture.Start(PlcDataProject).Run("U7", "P/PLC_1/UA/OpcUaServerFolderData", "Drop:Program blocks", "Drop:Speed", "RefreshGrid", "ConsistencyCheck");
            // the element viewer's root rows are the controller's folders (no software units folder: no row), the data block's member below it,
            // the tag table's tags in its tags folder
            Assert.Contains("element viewer OpcUaWelratorEditorView_2: 8 rows: Program blocks; DB_Motor [DB]; Speed | Int; Technology objects; PLC tags; Default tag table; Tags; Motor_On | Bool", result);
            // a folder dropped on the editor is refused, nothing is added
            Assert.Contains("Drop:Program blocks: None: 2 rows: ", result);
            // the member dragged onto the editor's name column is added as a variable mapped to it
            Assert.Contains("Drop:Speed: Move: 3 rows: Server Interface | Server Interface | WelratorInterface_NodeType | - - -; "
                + "Speed | urn:Server Interface;i=3 | Int | RD/WR | \"DB_Motor\".\"Speed\"; ", result);
            // the consistency check's result reaches the editor, which opens all its rows (the refresh before closed them)
            Assert.Contains("RefreshGrid: Ok: 1 rows: ", result);
            // After the check the mapped variable Speed keeps i=3 and its mapping to the data
            // block member.
            Assert.EndsWith("ConsistencyCheck: DoneAutoSave: 3 rows: ServerInterfaces | ServerInterfaces | urn:Server Interface;i=2 | Folder | - - -; "
                + "Server Interface | Server Interface | urn:Server Interface;i=1 | Folder | - - -; Speed | Speed | urn:Server Interface;i=3 | Int | RD/WR | \"DB_Motor\".\"Speed\"", result);
        }

        [Fact]
        public void U7_ATagAndAWholeDataBlockDroppedOnTheEditorAreAdded()
        {
            // The tag is dropped first and takes i=3. The data block then takes i=4, its member
            // i=5 and the tag i=6, so after the expand the tag appears last with i=5 in the
            // expected text and the block's member with i=4.
            string result = (string)HostFixture.Start(PlcDataProject).Run("U7", "P/PLC_1/UA/OpcUaServerFolderData", "Drop:Motor_On", "Drop:DB_Motor [DB]", "ExpandCollapseServerInterfaceGrid");
            // the tag becomes a variable mapped to it
            Assert.Contains("Drop:Motor_On: Move: 3 rows: Server Interface | Server Interface | WelratorInterface_NodeType | - - -; "
                + "Motor_On | urn:Server Interface;i=3 | Bool | RD/WR | \"Motor_On\"; ", result);
            // the data block becomes an object with its members as variables
            Assert.Contains("ExpandCollapseServerInterfaceGrid: Ok: 5 rows: Server Interface | Server Interface | WelratorInterface_NodeType | - - -; "
                + "DB_Motor | urn:Server Interface;i=3 | Object | - - -; Speed | urn:Server Interface;i=4 | Int | RD/WR | \"DB_Motor\".\"Speed\"; "
                + "Motor_On | urn:Server Interface;i=5 | Bool | RD/WR | \"Motor_On\"; ", result);
        }

        [Fact]
        public void U8_TheCompanionSpecificationEditorOpensWhereTheControllerAllowsEditing()
        {
            // The Replace matches the last two closing tags and the project end: its first close
            // tag ends PLC_1, and PLC_2 is added as a second controller of P with the
            // OpcUaFeatures attribute and its own server folder.
            string project = Project.Replace("</object></object></project>",
                "</object><object type='Plc' name='PLC_2'><attribute name='OpcUaFeatures' value='903'/><object type='Folder' name='OpcUaServerFolderData'/></object></object></project>");
            // The job runs on PLC_2, whose attributes lead to the companion-specification editor
            // instead of the reference editor that PLC_1 gets in the U8 test further down.
            string result = (string)HostFixture.Start(project).Run("U8", "P/PLC_2/OpcUaServerFolderData", File("nodeset.xml", NodeSetWithVariable), "ExpandCollapseServerInterfaceGrid");
            // The companion-specification editor's frame is hosted in the same view type that the
            // U7 tests use for the interface editor.
            Assert.Contains("frame OpcUaSimaticCompanionSpecEditorView_1 (OpcUaWelratorEditorView, SimaticInterfaceEditorDomainLogic)", result);
            // the editor reads the imported interface: the command expands its object
            Assert.EndsWith("import Ok, editor OpcUaSimaticCompanionSpecEditorView_1 of Server Interface: 1 rows: Machine | Machine | http://welrator.example/Test/;i=1 | Object | - - -" + System.Environment.NewLine
                + "ExpandCollapseServerInterfaceGrid: Ok: 2 rows: Machine | Machine | http://welrator.example/Test/;i=1 | Object | - - -; MotorOn | MotorOn | http://welrator.example/Test/;i=2 | Bool | RD/WR", result);
        }
    
        /// <summary>A controller (with its CPU common element) with a client without message security and one with it.</summary>
        private const string ClientsProject =
            "<project><object type='Plc' name='PLC_1'><object type='DeviceItem' name='PLC_1 common'><attribute name='Subtype' value='CpuCommon'/></object>" +
            "<object type='Folder' name='Clients'><object type='Siemens.Welrator.OpcUa.Model.OpcUaClientConfigurationData' name='Client_None'>" +
            "<attribute name='DNSServerAddress' value='127.0.0.1'/><attribute name='SecurityMsgMode' value='UASMM_None'/><attribute name='UserIdentityTokenType' value='UAUITT_Anonymous'/></object>" +
            "<object type='Siemens.Welrator.OpcUa.Model.OpcUaClientConfigurationData' name='Client_Secure'>" +
            "<attribute name='SecurityMsgMode' value='UASMM_SignEncrypt'/><attribute name='UserIdentityTokenType' value='UAUITT_Username'/></object></object></object></project>";

        [Fact]
        public void U14_AClientWithoutMessageSecurityAndAnonymousNeedsNoCertificateNorUserName()
        {
            // The job is given the client's bare name and reports the client's pages and their
            // fields.
            string result = (string)HostFixture.Start(ClientsProject).Run("U14", "Client_None");
            Assert.StartsWith("client pages (OpcUaClientViewDlc, OpcUaClientViewControllerDlc) of Client_None", result);
            Assert.Contains("pages: treeNode_ConnectionParameter, treeNode_Security, treeNode_Languages", result);
            Assert.Contains("tag_ServerIpAddress = 127.0.0.1", result);
            // Without message security and with an anonymous token, the security page shows status
            // icon 0 and disables the user name and password fields.
            Assert.EndsWith("Security page: status icon 0, client certificate box '0', user name disabled, password disabled", result);
        }

        [Fact]
        public void U14_ASecureClientWithoutCertificateIsMarkedOpenAndAsksForUserNameAndPassword()
        {
            string result = (string)HostFixture.Start(ClientsProject).Run("U14", "Client_Secure");
            // With SignEncrypt and a user-name token but no certificate, the page shows status
            // icon 2, marks the certificate box missing and enables both fields.
            Assert.EndsWith("Security page: status icon 2 (open), client certificate box '0' marked missing, user name enabled, password enabled", result);
        }
    
        [Fact]
        public void U14_TheInspectorPagesOfAReadListCallChooseTheClientInterfaceAndItsListForTheOperands()
        {
            // The call block Read sits under Program blocks, next to the UA folder whose Clients
            // folder starts empty.
            const string project = "<project><object type='Plc' name='PLC_1'><object type='FolderData' name='UA'><attribute name='Subtype' value='OpcUaFolderData'/>" +
                "<object type='FolderData' name='Clients'><attribute name='Subtype' value='OpcUaClientFolderData'/></object></object>" +
                "<object type='Folder' name='Program blocks'><object type='Call' name='Read'/></object></object></project>";
            // The arguments are the client folder, the call block, the list kind and the call's
            // name. The report shows that a client interface named Client Interface is available
            // and chosen.
            string result = (string)HostFixture.Start(project).Run("U14", "PLC_1/UA/Clients", "PLC_1/Program blocks/Read", "ReadList", "Read");
            Assert.Contains("pages: treeNode_ClientInterface, treeNode_DataAccess, treeNode_BlockParameter", result);
            Assert.Contains("client interfaces: Client Interface" + System.Environment.NewLine + "chosen: Client Interface, tag_ReadList Read list", result);
            Assert.Contains("tag_ConnectionHdl = \"Client Interface_Configuration\".Connection.ConnectionHdl", result);
            // Operand expressions quote the configuration's name and the list's name because both
            // contain a space.
            Assert.Contains("tag_NodeHdls = \"Client Interface_Configuration\".ReadLists.\"Read list\".NodeHdls", result);
        }
    
        [Fact]
        public void U8_WithoutEditingOnTheControllerTheInterfaceOpensInTheReferenceEditor()
        {
            // PLC_1 has no OpcUaFeatures attribute, so U8 on its folder opens the reference editor
            // and never the companion-specification editor.
            string result = (string)HostFixture.Start(Project).Run("U8", "P/PLC_1/OpcUaServerFolderData");
            Assert.StartsWith("frame OpcUaSimaticReferenceEditorView_1 (OpcUaServerEditorView, ServerInterfaceEditorDomainLogic)", result);
            Assert.DoesNotContain("CompanionSpecEditorView", result);
        }
    
        [Fact]
        public void U12_TheClientTreeAddsAListOnADoubleClickCopiesAndPastesItAndDeletesIt()
        {
            // The last argument picks the list kind. The job adds Read list_1 by double-click,
            // copies and pastes it as Read list_2, then deletes the first.
            string result = (string)HostFixture.Start(Project).Run("U12", "P/PLC_1/OpcUaClientFolderData", "Read");
            Assert.Contains("new list: DataAccessNode [ReadLists [Add_New_Readlist, Read list_1]", result);
            Assert.Contains("lists of Client Interface: Read list_1" + System.Environment.NewLine + "Copy Read list_1: Ok", result);
            Assert.Contains("Paste ReadLists: Ok: DataAccessNode [ReadLists [Add_New_Readlist, Read list_1, Read list_2]", result);
            Assert.Contains("lists of Client Interface: Read list_1, Read list_2" + System.Environment.NewLine + "Delete Read list_1: Ok: DataAccessNode [ReadLists [Add_New_Readlist, Read list_2], WriteLists", result);
            // After the delete, the client interface holds only the pasted copy, Read list_2.
            Assert.EndsWith("lists of Client Interface: Read list_2", result);
        }

        [Fact]
        public void U12_ADeletedWriteListLeavesTheTree()
        {
            // Same sequence with the write kind: Write list_2 is left below WriteLists, and
            // ReadLists keeps only the row that adds a new list.
            string result = (string)HostFixture.Start(Project).Run("U12", "P/PLC_1/OpcUaClientFolderData", "Write");
            Assert.Contains("Delete Write list_1: Ok: DataAccessNode [ReadLists [Add_New_Readlist], WriteLists [Add_New_Writelist, Write list_2], MethodLists", result);
            Assert.EndsWith("lists of Client Interface: Write list_2", result);
        }

        [Fact]
        public void U12D_AServerNodeDroppedOnTheReadListFolderBecomesAReadListAndOnAListsReadWriteViewTheUsersAnswerAddsAnother()
        {
            // the object holds a variable: an object without variables makes no list
            string nodeset = File("nodeset.xml", NodeSetWithVariable);
            // The job drops the server's object Machine onto the ReadLists folder, so the new list
            // takes the object's name.
            string result = (string)HostFixture.Start(Project).Run("U12D", "P/PLC_1/OpcUaClientFolderData", "P/PLC_1/OpcUaServerFolderData", nodeset);
            Assert.Contains("drop on ReadLists: Move: DataAccessNode [ReadLists [Add_New_Readlist, Machine], WriteLists", result);
            Assert.Contains("lists of Client Interface: Machine" + System.Environment.NewLine, result);
            // the object dropped on the list's read/write view: the part asks, the user chooses the second option (a new list)
            Assert.Contains("drop on Machine's read/write view: Move, prompt with Button1, Button2, the user chose Button2; the view then shows MotorOn", result);
            // The second drop answers the prompt with Button2, which adds a second list whose name
            // gets the suffix _1 because Machine is already taken.
            Assert.EndsWith("lists of Client Interface: Machine, Machine_1", result);
        }

        [Fact]
        public void U2_ShowClientPropertiesShowsTheClientsPagesInTheInspector()
        {
            string result = (string)HostFixture.Start(Project).Run("U2", "P/PLC_1/OpcUaClientFolderData");
            Assert.EndsWith("ShowClientProperties: Ok, inspector of Client Interface (control_ServerIpAddress): OpcUaClientViewDlc, OpcUaClientViewControllerDlc, pages treeNode_ConnectionParameter, treeNode_Security, treeNode_Languages", result);
        }

        [Fact]
        public void U10_TheInputDialogRenamesAListNodeMakesADuplicateUniqueAndRefusesAnEmptyName()
        {
            // The object holds two variables, MotorOn and Speed, so the list made from a drop
            // contains both.
            string nodeset = File("nodeset.xml",
                "<UANodeSet xmlns='http://opcfoundation.org/UA/2011/03/UANodeSet.xsd'><NamespaceUris><Uri>http://welrator.example/Test/</Uri></NamespaceUris>" +
                "<UAObject NodeId='ns=1;i=1' BrowseName='1:Machine'><DisplayName>Machine</DisplayName></UAObject>" +
                "<UAVariable NodeId='ns=1;i=2' BrowseName='1:MotorOn' DataType='i=1' ParentNodeId='ns=1;i=1' AccessLevel='3'><DisplayName>MotorOn</DisplayName></UAVariable>" +
                "<UAVariable NodeId='ns=1;i=3' BrowseName='1:Speed' DataType='i=4' ParentNodeId='ns=1;i=1' AccessLevel='3'><DisplayName>Speed</DisplayName></UAVariable></UANodeSet>");
            // The last argument names the node to rename. The job then tries the names 'Speed', ''
            // and 'MotorStarted' in turn.
            string result = (string)HostFixture.Start(Project).Run("U10", "P/PLC_1/OpcUaClientFolderData", "P/PLC_1/OpcUaServerFolderData", nodeset, "MotorOn");
            Assert.StartsWith("drop on Read list_1: Move, it holds MotorOn, Speed", result);
            // Speed is already in the list, so the duplicate is made unique as Speed_1 and the
            // dialog shows that name.
            Assert.Contains("rename MotorOn to 'Speed': Failed, InputDialogViewDlc pressed OK: Speed_1", result);
            // An empty name keeps OK disabled and the rename is refused.
            Assert.Contains("rename Speed_1 to '': Failed, InputDialogViewDlc pressed OK (disabled), refused: ", result);
            Assert.EndsWith("rename Speed_1 to 'MotorStarted': Failed, InputDialogViewDlc pressed OK: MotorStarted", result);
        }

        [Fact]
        public void U13_ATagOfTheSignedDoubleIntegerTypeIsMappedToTheSignedOpcUaType()
        {
            // no job drops a tag through the data service's tag proxy: its own class, on a DInt tag of the project
            var host = HostFixture.Start(Project.Replace("value='Bool'", "value='DInt'"));
            // The part's assembly is loaded by name and the proxy class is found by its full name,
            // because the test reaches it through reflection.
            System.Type proxyType = System.Reflection.Assembly.Load("Siemens.Welrator.OpcUa.UserInterface").GetType("Siemens.Welrator.OpcUa.UserInterface.Proxies.TagServiceProxy");
            // The proxy is built with the host's DlcManager as its one constructor argument.
            object tagService = System.Activator.CreateInstance(proxyType, host.WorkingContext.DlcManager);
            // Project holds only one Bool value, so the Replace above changes just Motor_On to
            // DInt, and the proxy is made for that tag.
            object tag = proxyType.GetMethod("CreateProxy").Invoke(tagService, new object[] { host.Object("Motor_On") });
            // The mapping must return the name of the signed 32-bit type.
            Assert.Equal("Int32", tag.GetType().GetMethod("OpcUaDataType").Invoke(tag, null));
        }

        [Fact]
        public void U12_AnEmptySelectionInTheClientTreeIsNoListNodeAndDoesNotThrow()
        {
            // the tree's check behind Delete and Rename, asked with no row selected: its own class
            HostFixture.Start(Project);
            // The validator class is looked up in the part's assembly and created by reflection.
            System.Type validatorType = System.Reflection.Assembly.Load("Siemens.Welrator.OpcUa.UserInterface").GetType("Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.View.ViewNodeTypeValidator");
            // The array holding one null passes a single null constructor argument. Passing null
            // itself as the argument array would ask Activator for a parameterless constructor.
            object validator = System.Activator.CreateInstance(validatorType, new object[] { null });
            var isValidTreeNode = validatorType.GetInterface("IViewNodeTypeValidator").GetMethod("IsValidTreeNode");
            // An empty ArrayList stands for a selection with no rows, and the check must answer
            // false for it instead of throwing.
            Assert.False((bool)isValidTreeNode.Invoke(validator, new object[] { new System.Collections.ArrayList() }));
        }

        [Fact]
        public void U11_AConnectThatFailsAfterTheClientWasOnlineLeavesItOffline()
        {
            // online as U11 leaves the client, the editor's online import connects again, to an address where no server
            // answers (as the online-access dialog's connect does): the connect fails and the editor is not online
            string nodeset = File("nodeset.xml", NodeSet);
            var host = HostFixture.Start(Project);
            // The first run of U11 leaves the client online, which is the state this test starts
            // from.
            Assert.Contains("connect: online True", (string)host.Run("U11", "P/PLC_1/OpcUaClientFolderData", "P/PLC_1/OpcUaServerFolderData", nodeset));
            // The view manager is loaded from the DlcManager by name and cast so that its frame
            // groups can be read.
            var manager = (Siemens.Automation.FrameApplication.ViewManager.ViewManagerStandIn)host.WorkingContext.DlcManager.Load("Siemens.Automation.FrameApplication.ViewManager");
            // First searches every frame of every group and throws if no frame has the id of the
            // client editor's view.
            var view = System.Linq.Enumerable.First(System.Linq.Enumerable.SelectMany(manager.FrameGroups, g => g.ViewFrames), f => f.Id == "OpcUaEditorView_2").View;
            System.Reflection.Assembly part = System.Reflection.Assembly.Load("Siemens.Welrator.OpcUa.UserInterface");
            System.Type importerType = part.GetType("Siemens.Welrator.OpcUa.UserInterface.GridFactory.IDescriptionImporter");
            // Both interface types are looked up by name in the part's assembly, and each is
            // requested from the view as a service.
            System.Type supportType = part.GetType("Siemens.Welrator.OpcUa.UserInterface.BrowsableGrid.IOpcUaOnlineSupport");
            var endpoint = new Siemens.Welrator.OpcUa.Online.Interfaces.EndpointDescription { EndpointUrl = "opc.tcp://127.0.0.1:4841" };
            // Invoke wraps the method's exception in a TargetInvocationException. ThrowsAny also
            // accepts derived exception types, so any failure of the connect passes this check.
            Assert.ThrowsAny<System.Exception>(() => importerType.GetMethod("ImportOnlineDescription").Invoke(view.GetService(importerType), new object[] { endpoint }));
            // After the failed connect the view's online support must report that it is not
            // online.
            Assert.False((bool)supportType.GetProperty("IsOnline").GetValue(view.GetService(supportType)));
        }
    }
}
