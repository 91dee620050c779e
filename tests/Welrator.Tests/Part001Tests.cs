/*
 * Tests jobs C1 to C11 of part 001 end to end. Each test starts a new host on the example project
 * read from part001.project.xml and runs one job through Host.Run, passing the job name and its
 * arguments. It then compares the text the job returns, and sometimes reads attributes of project
 * objects back through Host.Object. Because every test builds its own host, edits to objects
 * before or during a run stay within that test. Tests that load a part's DLC or create a command
 * themselves first run job C11, then work with the host's WorkingContext, DlcManager and
 * CommandProcessor directly.
 */
using System.IO;
using HostRunner;
using Siemens.Automation.CommonServices;
using Xunit;

namespace Welrator.Tests
{
    /// <summary>Jobs C1-C11 of part 001 (communication instructions) through the start, on the example project of two controllers.</summary>
    public class Part001Tests
    {
        /// <summary>
        /// Reads the project from the test's base directory, so the file must lie next to the test
        /// assembly; without it File.ReadAllText throws and the test fails before any job runs.
        /// </summary>
        private static Host Start()
        {
            return HostFixture.Start(File.ReadAllText(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "part001.project.xml")));
        }

        [Fact]
        public void C1_PropertyPageOfADisconnectCallHoldsThePinAdaptersAndItsLayout()
        {
            // C1 is given the call and the name of the support to use; the result must hold the
            // REQ pin adapter under its TechFunc|name key, the layout file name and the count of
            // editor buttons.
            string result = (string)Start().Run("C1", "TCON_1", "TDISCON_Support");
            Assert.Contains("TechFunc|REQ", result);
            Assert.Contains("TDISCON-PropertiesWindows.xml", result);
            Assert.Contains("2 editor buttons", result);
        }

        [Fact]
        public void C6_AWizardEditIsOneUndoStepThatUndoAndRedoReplay()
        {
            // Setting the local port of the connection DB from 2000 to 2005 is one undo step; the
            // expected text traces the value back to 2000 after undo and forward to 2005 after
            // redo.
            string result = (string)Start().Run("C6", "PLC_1_Connection_DB", "2005");
            Assert.Equal("OK_Handled: localport 2005 (step \"Undo_Wizard_SetLocalPort\"), after undo 2000, after redo 2005, the wizard saw the undo", result);
        }

        [Fact]
        public void C6_AnEditInTheTconWizardIsOneUndoStepOnTheConnectionDb()
        {
            Host host = Start();
            Assert.Equal("TechFunc.ConnAddressPartner 192.168.0.2 -> 192.168.0.3 (step \"Undo_Wizard_SetRemoteAddress\"), after undo 192.168.0.2, after redo 192.168.0.3",
                host.Run("C6", "TCON_1", "TechFunc.ConnAddressPartner", "192.168.0.3"));
            // After the redo the DB itself must hold the new partner address, so the job's text
            // and the object's remoteaddress attribute agree.
            Assert.Equal("192.168.0.3", host.Object("PLC_1_Connection_DB").GetAttribute("remoteaddress"));
        }

        [Fact]
        public void C6_TheCommandHandlerLeavesACommandWithoutItsActionUnhandled()
        {
            Host host = Start();
            host.Run("C11");
            // The command is created by name only, with no arguments set, so the handler must
            // answer OK_NotHandled instead of acting.
            ICommand command = host.CommandProcessor.CreateCommand("Siemens.Welrator.Evvaza.Communications.WizardCommandHandler.Wizard_SetLocalPort");
            Assert.Equal(CommandReturnCodes.OK_NotHandled, host.CommandProcessor.Execute(command).ReturnCode);
        }

        [Fact]
        public void C3_TheTconSupportCreatesTheOpenCommunicationWizard()
        {
            // Only the start is fixed: the connector service, the service, the property adapter
            // handler and the count of 30 wizard adapters.
            Assert.StartsWith("OUCConnectorService, service OUCService, handler OUCPropertyAdapterHandler, 30 wizard adapters", (string)Start().Run("C3", "TCON_1"));
        }

        [Fact]
        public void C3_TheTconWizardLoadsTheConnectionParametersFromTheTconIpV4Db()
        {
            // With the argument values, C3 lists the parameters the wizard loaded from the DB that
            // TCON_1 names; for this DB the TSAP entries stay empty while both ports are 2000.
            Assert.StartsWith("ID 1, ProtocolType PROTOCOLTYPE_TCP, ActiveConnection 0, ConnAddressPartner 192.168.0.2, LocalPort 2000, RemotePort 2000, LocalTsapId , RemoteTsapId ;",
                (string)Start().Run("C3", "TCON_1", "values"));
        }

        [Fact]
        public void C3_TheTconWizardLoadsTheTsapsOfATconIpRfcDbAndWritesAnEditedOneBack()
        {
            // TCON_2 names a DB of the other kind: ports are empty and the TSAPs are filled, and
            // ActiveConnection is 1.
            Assert.StartsWith("ID 5, ProtocolType PROTOCOLTYPE_ISOONTCP, ActiveConnection 1, ConnAddressPartner 192.168.0.1, LocalPort , RemotePort , LocalTsapId E0.02, RemoteTsapId E0.03.01;",
                (string)Start().Run("C3", "TCON_2", "values"));
            // The edited TSAP E0.01.05 has three dot-separated parts, so it is written back as
            // TSelLength 3 with those bytes in IEC byte notation, followed by a zero byte.
            Assert.Contains("localtselector.TSelLength 3, localtselector.TSel B#16#E0.B#16#01.B#16#05.B#16#0.", (string)Start().Run("C3", "TCON_2", "TechFunc.LocalTsapId", "E0.01.05"));
        }

        /// <summary>
        /// 64 is the ID of the project's PLC_1_IE_node; 65 matches no interface, so the wizard
        /// shows it as PP_Interface_InvalidInterfaceId and adds that entry to the offered list.
        /// </summary>
        [Theory]
        [InlineData("64", "local interface PLC_1_IE_node (interfaceID 64), offered: PLC_1_IE_node")]
        [InlineData("65", "local interface PP_Interface_InvalidInterfaceId (interfaceID 65), offered: PLC_1_IE_node, PP_Interface_InvalidInterfaceId")]
        public void C3_TheTconWizardFindsTheLocalInterfaceByTheInterfaceIdOfTheDbAndShowsAnIdOfNoInterfaceAsInvalid(string interfaceId, string expected)
        {
            Host host = Start();
            // Setting interfaceID before the run makes the wizard resolve the local interface from
            // this value.
            host.Object("PLC_1_Connection_DB").SetAttribute("interfaceID", interfaceId);
            Assert.Equal(expected, host.Run("C3", "TCON_1", "interfaces"));
        }

        [Fact]
        public void C3_TheUnspecifiedEntryOfThePartnerListKeepsAnUnspecifiedPartner()
        {
            // Picking Unspecified when the partner already is Unspecified must leave the DB as
            // loaded; the listing after the arrow shows every value unchanged.
            Assert.Equal("TechFunc.EndPointNamePartner Unspecified -> Unspecified (DB PLC_1_Connection_DB: id 1, interfaceID 64, connectiontype 11, activeestablished true, remoteaddress 192.168.0.2, remoteport 2000, localport 2000)",
                Start().Run("C3", "TCON_1", "TechFunc.EndPointNamePartner", "Unspecified"));
        }

        [Fact]
        public void C3_PickingTheOtherControllerOfTheListSetsItAsPartnerWithItsAddress()
        {
            Host host = Start();
            host.Object("PLC_1_Connection_DB").SetAttribute("remoteaddress", "0.0.0.0");
            Assert.Equal("TechFunc.EndPointNamePartner Unspecified -> PLC_2 (DB PLC_1_Connection_DB: id 1, interfaceID 64, connectiontype 11, activeestablished true, remoteaddress 192.168.0.2, remoteport 2000, localport 0); connection point ProgConnectionPoint_1 of PLC_1 [UNKNOWN] to PLC_2",
                host.Run("C3", "TCON_1", "TechFunc.EndPointNamePartner", "PLC_2"));
        }

        [Fact]
        public void C3_APartnerWithoutANetworkNodeGivesTheEmptyAddress()
        {
            Host host = Start();
            host.Object("PLC_2_IE_node").Delete();
            Assert.Contains("-> PLC_2 (DB PLC_1_Connection_DB: id 1, interfaceID 64, connectiontype 11, activeestablished true, remoteaddress 0.0.0.0,",
                (string)host.Run("C3", "TCON_1", "TechFunc.EndPointNamePartner", "PLC_2"));
        }

        [Fact]
        public void C3_APartnerPickedForADbWhoseConnectionPointIsInTheProjectFileRelinksThatPoint()
        {
            Host host = Start();
            // With ConnPointGuid pointing at a connection point of the project, the pick relinks
            // that point, marked KNOWN, rather than the ProgConnectionPoint_1 seen when the DB
            // refers to none.
            host.Object("PLC_1_Connection_DB").SetAttribute("ConnPointGuid", host.Object("PLC_1_TCON_Connection").Guid.ToString());
            Assert.EndsWith("; connection point PLC_1_TCON_Connection of PLC_1 [KNOWN] to PLC_2", (string)host.Run("C3", "TCON_1", "TechFunc.EndPointNamePartner", "PLC_2"));
        }

        [Fact]
        public void C3_APortTheWizardsValidationRefusesIsReportedAndNotWritten()
        {
            Host host = Start();
            // 70000 is refused by the wizard's validation, so the job reports the error message
            // key and the DB keeps localport 2000, which the next assertion reads back.
            Assert.StartsWith("TechFunc.LocalPort 2000: 70000 refused (Error: Msg_Port_OutOfRange)", (string)host.Run("C3", "TCON_1", "TechFunc.LocalPort", "70000"));
            Assert.Equal("2000", host.Object("PLC_1_Connection_DB").GetAttribute("localport"));
        }

        [Fact]
        public void C3_AnIdOutOfRangeIsRefusedForAConnectionPointWithAPartner()
        {
            Host host = Start();
            // The DB is first given a connection point with a partner, the case in which the ID
            // 5000 must be refused.
            host.Object("PLC_1_Connection_DB").SetAttribute("ConnPointGuid", host.Object("PLC_1_TCON_Connection").Guid.ToString());
            Assert.StartsWith("TechFunc.ID 1: 5000 refused (Error: Msg_ConnectionId_OutOfRange)", (string)host.Run("C3", "TCON_1", "TechFunc.ID", "5000"));
        }

        [Fact]
        public void C3_ALocalPortEditedInTheTconWizardIsWrittenIntoTheDbAsANumber()
        {
            // Only the end of the DB listing is fixed: localport now holds 2005 while remoteport
            // stays 2000.
            Assert.EndsWith("remoteport 2000, localport 2005)", (string)Start().Run("C3", "TCON_1", "TechFunc.LocalPort", "2005"));
        }

        [Fact]
        public void C7_TheCommunicationTabOfACallShowsItsPropertyPageInAWindow()
        {
            // C7 shows the call's communication tab: the view control with its 3 controls and a
            // page of 3 nodes.
            Assert.Equal("Communication: TCON_1: CommPropertyViewControl with 3 controls, page of 3 nodes shown", Start().Run("C7", "TCON_1"));
        }

        [Fact]
        public void C7_TheOverviewGridListsTheControllersConnectionsAndADeleteIsUndone()
        {
            // The grid lists both connections of the controller; deleting PLC_1_TCON_Connection
            // leaves one row as one undo step, and undo brings back both rows in their first
            // order.
            Assert.Equal("overview 2 row(s) (PLC_1_TCON_Connection -> PLC_2_TCON_Connection, PLC_1_TSEND_Connection -> PLC_2_TRCV_Connection), registered as sub-view; "
                + "delete Successful: 1 row(s) (PLC_1_TSEND_Connection -> PLC_2_TRCV_Connection), PLC_1_TCON_Connection deleted (step \"UndoDescription.Delete\"); "
                + "after undo 2 row(s) (PLC_1_TCON_Connection -> PLC_2_TCON_Connection, PLC_1_TSEND_Connection -> PLC_2_TRCV_Connection)",
                Start().Run("C7", "TCON_1", "grid", "PLC_1_TCON_Connection"));
        }

        [Fact]
        public void C9_DeletingACopiedConnectionDbDeletesOnlyItsOwnConnectionPoint()
        {
            // The job copies the DB, whose copy refers to a copied point PLC_1_ConnPoint_1_1;
            // deleting the copy removes only that point while the first DB's point stays.
            Assert.Equal("PLC_1_Connection_DB_1 refers to PLC_1_ConnPoint_1_1; after deleting PLC_1_Connection_DB_1, PLC_1_ConnPoint_1_1 is deleted, PLC_1_ConnPoint_1 stays",
                Start().Run("C9", "PLC_1_Connection_DB", "PLC_1_ConnPoint_1", "delete"));
        }

        [Fact]
        public void C9_CompilingAConnectionDbRunsTheStandardCompilerStepByStep()
        {
            // Compiling the copied DB runs the standard compiler's steps in this fixed order, from
            // Attach to Detach, each on the same DB.
            Assert.EndsWith("compiled True: Attach PLC_1_Connection_DB_1, PreCompile PLC_1_Connection_DB_1, Compile PLC_1_Connection_DB_1, UpdateDependencies PLC_1_Connection_DB_1, PostCompile PLC_1_Connection_DB_1, Detach PLC_1_Connection_DB_1",
                (string)Start().Run("C9", "PLC_1_Connection_DB", "PLC_1_ConnPoint_1", "compile"));
        }

        [Fact]
        public void C10_AnOucLibraryChangeAcrossVersion4WarnsOnAnS71200()
        {
            // C10 gets the controller, the library's GUID, the new version and the previous one;
            // on PLC_1 the change from V3.2 to V4.0 gives two messages, the first
            // OucLibChangedMsg.
            string result = (string)Start().Run("C10", "PLC_1", "7F9AC48B-FE0F-4F09-A48F-B98017BE6FB3", "V4.0", "V3.2");
            Assert.StartsWith("2 message(s): OucLibChangedMsg", result);
        }

        [Theory]
        [InlineData("PLC_1", "V4.0", "V4.1")]
        [InlineData("PLC_2", "V4.0", "V3.2")]
        public void C10_NoWarningWithinAMajorVersionOrOnAnotherController(string controller, string version, string previous)
        {
            // V4.0 from V4.1 stays within major version 4, and on PLC_2 even a change across major
            // versions gives no message.
            Assert.StartsWith("0 message(s)", (string)Start().Run("C10", controller, "7F9AC48B-FE0F-4F09-A48F-B98017BE6FB3", version, previous));
        }

        [Fact]
        public void C11_ASubscriberIsToldOfAChangeUntilItUnsubscribes()
        {
            // The subscriber is notified once, then removed, gets no further notification and
            // leaves no subscription behind.
            Assert.Equal("notified 1, removed True, notified after remove 0, subscriptions left 0", Start().Run("C11"));
        }

        [Theory]
        [InlineData("TCON_1", "pins ID=2, CONNECT=3, all given, CONNECT is a DB")]
        [InlineData("PUT_1", "pins ID=1, all given, CONNECT is no DB")]
        public void C2_TheConnectAndIdPinsOfATconCallAreCheckedAndConnectNamesADbWhileACallWithoutConnectPinChecksOnlyItsId(string call, string expected)
        {
            // C2 reports each checked pin with its number; TCON_1 has ID and CONNECT and its
            // CONNECT names a DB, while PUT_1 has only ID, so CONNECT is no DB.
            Assert.Equal(expected, Start().Run("C2", call));
        }

        [Fact]
        public void C2_C3_AConnectDbTheProjectLacksIsNoDbAndTheWizardLoadsNothing()
        {
            Host host = Start();
            // CONNECT is set to a name no object of the project has, so the DB lookup finds
            // nothing.
            host.Object("TCON_1").SetAttribute("CONNECT", "NO_SUCH_DB");
            Assert.Equal("pins ID=2, CONNECT=3, all given, CONNECT is no DB", host.Run("C2", "TCON_1"));
            // Without a DB, every loaded value is empty except ActiveConnection, which reads True,
            // and the text ends with no DB.
            Assert.Equal("ID , ProtocolType , ActiveConnection True, ConnAddressPartner , LocalPort , RemotePort , LocalTsapId , RemoteTsapId ; no DB", host.Run("C3", "TCON_1", "values"));
        }

        [Fact]
        public void C8_UnSubstituteLoadListRepairsTheDbsOfTheUploadedLoadList()
        {
            // UnSubstituteLoadList on PLC_1 repairs two DBs: the upload DB gets
            // ProgConnectionPoint_1 linked to PLC_2's point, and the broadcast DB gets a point
            // marked UNILATERAL and BROADCAST with no partner.
            Assert.Equal("UnSubstituteLoadList: CommandExecuted; PLC_1_Upload_DB DB.TO.COMM.TCON_IP_v4 -> ProgConnectionPoint_1 of PLC_1 [UNKNOWN] linked to ProgConnectionPoint_1 of PLC_2; "
                + "PLC_1_Broadcast_DB DB.TO.COMM.TCON_IP_v4 -> ProgConnectionPoint_2 of PLC_1 [UNILATERAL|BROADCAST]",
                Start().Run("C8", "PLC_1", "PLC_2_Upload_DB"));
        }

        [Fact]
        public void C8_AnUploadIntoTheDeviceRepairsTheDbsOfItsControllersLoadList()
        {
            // The same repair runs when the upload's destination is the device Station_1 that
            // holds PLC_1, after the post-upload action.
            Assert.Equal("Upload into Station_1: True, post-upload action True; PLC_1_Upload_DB DB.TO.COMM.TCON_IP_v4 -> ProgConnectionPoint_1 of PLC_1 [UNKNOWN] linked to ProgConnectionPoint_1 of PLC_2; "
                + "PLC_1_Broadcast_DB DB.TO.COMM.TCON_IP_v4 -> ProgConnectionPoint_2 of PLC_1 [UNILATERAL|BROADCAST]",
                Start().Run("C8", "Station_1", "PLC_2_Upload_DB"));
        }

        [Fact]
        public void C8_AnUploadWhoseDestinationIsNoDeviceLeavesTheLoadListAsItIs()
        {
            // The destination links the controller as a device does, but is no device.
            Host host = HostFixture.Start(File.ReadAllText(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "part001.project.xml"))
                .Replace("<object type=\"Plc\" name=\"PLC_1\">", "<object type=\"Rack\" name=\"Rack_1\"><link relation=\"153\" to=\"PLC_1\"/></object><object type=\"Plc\" name=\"PLC_1\">"));
            // Run first so that the upload service DLC can be loaded below, as in the other tests
            // that load a DLC.
            host.Run("C11");
            // The service is loaded by its name from the host's DLC manager and used through
            // IUpload.
            var upload = (Siemens.Automation.DomainModel.IUpload)host.WorkingContext.DlcManager.Load("Siemens.Welrator.Evvaza.Communications.Upload.WizardUploadService");
            ICommand load = host.CommandProcessor.CreateCommand("Upload");
            // Rack_1 is the upload's destination; it links PLC_1 as a device would but is of type
            // Rack.
            load.Arguments["Destination4Load"] = host.Object("Rack_1");
            // The service is initialised with the upload command and no further arguments before
            // Upload is called with the same first argument.
            upload.Init(1, load, null, null, null, null, null);
            Assert.True(upload.Upload(1));
            // The upload itself succeeds, yet the DB keeps Subtype DB instead of the
            // DB.TO.COMM.TCON_IP_v4 that the repair writes in the tests above.
            Assert.Equal("DB", host.Object("PLC_1_Upload_DB").GetAttribute("Subtype"));
        }

        [Fact]
        public void C8_PostImportCreatesTheLostConnectionPointOfAnImportedDbAndLinksItToThePartner()
        {
            // The imported DB refers to no connection point; PostImport creates
            // ProgConnectionPoint_1 of PLC_1 for it and links that to PLC_2's point.
            Assert.Equal("PLC_1_Imported_DB refers to no connection point; after PostImport to ProgConnectionPoint_1 of PLC_1 linked to ProgConnectionPoint_1 of PLC_2",
                Start().Run("C8", "import", "PLC_1_Imported_DB", "PLC_2_Upload_DB"));
        }

        [Fact]
        public void C8_APartnerPointLinkedByTheRepairIsNoLongerUnspecific()
        {
            // The partner DB refers to a point of its own that is linked elsewhere and marked unspecific (KNOWN|UNSPECIFIC).
            Host host = Start();
            // The partner DB is made to refer to PLC_2_TCON_Connection, and that point's
            // ConnCharacteristics is set to 9.
            host.Object("PLC_2_Upload_DB").SetAttribute("ConnPointGuid", host.Object("PLC_2_TCON_Connection").Guid.ToString());
            host.Object("PLC_2_TCON_Connection").SetAttribute("ConnCharacteristics", 9L);
            Assert.Contains("PLC_1_Upload_DB DB.TO.COMM.TCON_IP_v4 -> ProgConnectionPoint_1 of PLC_1 [UNKNOWN] linked to PLC_2_TCON_Connection of PLC_2;", (string)host.Run("C8", "PLC_1"));
            // After the repair has linked PLC_1's new point to this partner point,
            // ConnCharacteristics reads 1.
            Assert.Equal(1L, host.Object("PLC_2_TCON_Connection").GetAttribute("ConnCharacteristics"));
        }

        [Fact]
        public void C8_AControllerWithoutLoadListIsLeftAsItIs()
        {
            // PLC_2 has no load list, so the command still executes and nothing follows the
            // semicolon.
            Assert.Equal("UnSubstituteLoadList: CommandExecuted; ", Start().Run("C8", "PLC_2"));
        }

        [Fact]
        public void C1_TconPropertyPageSetsUpTheConnectionWizardAdapters()
        {
            string result = (string)Start().Run("C1", "TCON_1");
            // The TCON page holds 43 adapters, among them the CONNECT pin under its TechFunc name.
            Assert.StartsWith("TCON_Support: 43 adapters", result);
            Assert.Contains("TechFunc.CONNECT", result);
            // CONNECT names a communication DB (DB.TO.COMM.TCON_IP_v4) of the controller: the page offers the wizard layout.
            Assert.Contains("TCON-PropertiesWindows.xml", result);
        }

        [Fact]
        public void C5_ThePutGetWizardWritesTheIdParameterOfTheCall()
        {
            // The PUT/GET wizard has 20 adapters; writing 7 changes the call's ID from W#16#100 to
            // 7, and the wizard fields follow with the local controller PLC_1 and no connection
            // found.
            Assert.Equal("20 wizard adapters, ID W#16#100 -> 7: InterfaceListLocal PP_Interface_NoInterface, EndPointNameLocal PLC_1, ConnectionNameLocal , ConnectionIdLocal , "
                + "EndPointNamePartner , ConnAddressLocal , ConnAddressPartner , ConnectionActiveConnection False", Start().Run("C5", "PUT_1", "7"));
        }

        [Fact]
        public void C5_ThePagesButtonOpensTheConnectionDialogWithTheControllersConnectionTable()
        {
            // The page's button opens the connection dialog with one row per connection of the
            // controller: local point, partner point and partner controller.
            Assert.Equal("dialog \"PGConnectionView_Title\": 2 row(s); PLC_1_TCON_Connection, PLC_2_TCON_Connection, PLC_2; PLC_1_TSEND_Connection, PLC_2_TRCV_Connection, PLC_2",
                Start().Run("C5", "PUT_1", "table"));
        }

        [Fact]
        public void C5_APartnerWithoutConnectionGetsANewLinkedOneWhoseIdIsWritten()
        {
            Host host = Start();
            // Deleting PLC_1's existing connection leaves no connection to PLC_2, so picking PLC_2
            // creates S7ConnectionPoint_1 linked to S7ConnectionPoint_2, and its ID 1 is written
            // to the call as W#16#1.
            host.Object("PLC_1_S7_Connection").Delete();
            Assert.EndsWith("ID W#16#100 -> W#16#1: InterfaceListLocal PP_Interface_NoInterface, EndPointNameLocal PLC_1, ConnectionNameLocal , ConnectionIdLocal 1, EndPointNamePartner PLC_2, "
                + "ConnAddressLocal , ConnAddressPartner , ConnectionActiveConnection False; S7ConnectionPoint_1 of PLC_1 linked to S7ConnectionPoint_2 of PLC_2", (string)host.Run("C5", "PUT_1", "PLC_2"));
        }

        [Fact]
        public void C1_ThePutPageShowsTheConnectionItsIdNamesWithThePartner()
        {
            // The page ends with the connection the call's ID names: S7_Connection_1 with ID 100,
            // its partner PLC_2, both addresses and an active connection.
            Assert.EndsWith("; InterfaceListLocal PP_Interface_NoInterface, EndPointNameLocal PLC_1, ConnectionNameLocal S7_Connection_1, ConnectionIdLocal 100, EndPointNamePartner PLC_2, "
                + "ConnAddressLocal 192.168.0.1, ConnAddressPartner 192.168.0.2, ConnectionActiveConnection True", (string)Start().Run("C1", "PUT_1"));
        }

        [Fact]
        public void C4_TheTypeSafeWizardLoadsTheConnectionParametersOfTheCallsDb()
        {
            // The type-safe wizard reads the DB of TSEND_C_1: ID 2 and both ports 2001.
            Assert.StartsWith("ID 2, ProtocolType PROTOCOLTYPE_TCP, ActiveConnection 0, ConnAddressPartner 192.168.0.2, LocalPort 2001, RemotePort 2001,",
                (string)Start().Run("C4", "TSEND_C_1", "values"));
        }

        [Fact]
        public void C4_ALocalPortEditedInTheTypeSafeWizardIsWrittenIntoTheDb()
        {
            // Editing the local port writes 2007 into PLC_1_Send_DB while every other value keeps
            // what was loaded.
            Assert.Equal("TechFunc.LocalPort 2001 -> 2007 (DB PLC_1_Send_DB: id 2, interfaceID 64, connectiontype 11, activeestablished true, remoteaddress 192.168.0.2, remoteport 2001, localport 2007)",
                Start().Run("C4", "TSEND_C_1", "TechFunc.LocalPort", "2007"));
        }

        [Fact]
        public void C4_TheCompactInstructionsCreateTheWizardForTypeSafeDbsAndSplitData()
        {
            // The compact call's DATA pin is split into the three parts datatype, length and
            // start, each with its own TechFunc key.
            string result = (string)Start().Run("C4", "TSEND_C_1");
            Assert.StartsWith("UCConnectorService with ", result);
            Assert.EndsWith("handler UcPropertyAdapterHandler, DATA parts TechFunc|Datatype.DATA, TechFunc|Length.DATA, TechFunc|Start.DATA", result);
        }

        [Fact]
        public void C4_AnIdParameterGivenAsAnIecHexLiteralIsReadAsItsNumber()
        {
            Host host = Start();
            // W#16#A is an IEC hex literal, 16#A being 10, so the wizard must load ID 10 and write
            // 10 into the DB's id attribute.
            host.Object("TSEND_C_1").SetAttribute("ID", "W#16#A");
            Assert.StartsWith("ID 10, ProtocolType PROTOCOLTYPE_TCP,", (string)host.Run("C4", "TSEND_C_1", "values"));
            Assert.Equal(10, System.Convert.ToInt32(host.Object("PLC_1_Send_DB").GetAttribute("id")));
        }

        [Fact]
        public void C1_AnAddressClearedThroughItsPinAdapterAlsoClearsTheTypedLengthOfThePage()
        {
            Host host = Start();
            host.Run("C11");
            // The PUT support is loaded directly and given a page built with the two-argument
            // constructor, so the page has no lookup function and reads and writes the call's
            // attributes.
            var support = (Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport.EditorSupportBase)host.WorkingContext.DlcManager.Load("Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport.PUT_Support");
            support.SetPropertyPageSupport(new Siemens.Welrator.PlcLanguages.TechnologicalService.PropertyPageSupport(host.Object("PUT_1"), host.WorkingContext));
            var container = support.GetPropertyContainer();
            // The typed length of ADDR1 starts at 4 before the address is cleared.
            Assert.Equal("4", container["TechFunc|Length.ADDR1"].PropertyValue);
            // Setting the pin adapter goes through the page's SetValue, which writes the attribute
            // and raises ParameterChanged.
            container["ADDR_1"].PropertyValue = string.Empty;
            Assert.Equal(string.Empty, host.Object("PUT_1").GetAttribute("ADDR_1"));
            // The cleared address must also clear the length adapter, which is kept under a
            // separate TechFunc key.
            Assert.Equal(string.Empty, container["TechFunc|Length.ADDR1"].PropertyValue);
        }

        /// <summary>A call's property page whose pins offer intellisense with no keywords yet.</summary>
        private class IntellisensePage : Siemens.Welrator.PlcLanguages.TechnologicalService.PropertyPageSupport,
            Siemens.Welrator.PlcLanguages.TechnologicalService.IPropertyPageSupport, Siemens.Welrator.PlcLanguages.TechnologicalService.IIntellisenseSupport
        {
            /// <summary>
            /// Uses the two-argument base constructor, so no lookup function is set and GetIdent
            /// looks the operand up as a data block of the call's controller.
            /// </summary>
            public IntellisensePage(Siemens.Automation.ObjectFrame.CoreObject call, Siemens.Automation.Basics.IWorkingContext context) : base(call, context) { }

            /// <summary>
            /// Hides the base method, which returns null; since the class lists
            /// IPropertyPageSupport again, calls through that interface reach this method and get
            /// the page itself.
            /// </summary>
            public new Siemens.Welrator.PlcLanguages.TechnologicalService.IIntellisenseSupport GetIntellisenseSupport(string parameterName) => this;

            /// <summary>
            /// Left null; the test needs only the keyword list.
            /// </summary>
            public dynamic SolutionProvider { get; set; }

            /// <summary>
            /// An empty keyword list rather than null, the case the completion list is checked
            /// against.
            /// </summary>
            public dynamic Keywords { get; set; } = new System.Collections.Generic.List<Siemens.Automation.DomainServices.Interfaces.IIntellisenseKeyword>();
        }

        [Fact]
        public void C1_APinOfAPageWithIntellisenseButNoKeywordsYetGetsAnEmptyCompletionList()
        {
            Host host = Start();
            host.Run("C11");
            // The TCON support is loaded directly and given the page that offers intellisense on
            // every pin.
            var support = (Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport.EditorSupportBase)host.WorkingContext.DlcManager.Load("Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport.TCON_Support");
            support.SetPropertyPageSupport(new IntellisensePage(host.Object("TCON_1"), host.WorkingContext));
            var pin = (Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport.DefaultPropertyAdapter)support.GetPropertyContainer()["TechFunc|REQ"];
            // With a keyword list that is still empty, the REQ pin's completion list must be
            // empty, not null.
            Assert.Empty(pin.RetrieveCompletomaticList());
        }
    }
}
