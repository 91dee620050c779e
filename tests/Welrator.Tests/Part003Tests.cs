/*
 * Drives the Modbus instruction jobs M1 to M7 through the host fixture against one shared project.
 * The project has four controllers and a device under a LifeList object, each holding
 * technological-feature blocks tied to instruction types by TypeObjectId. Every test goes through
 * Run, which starts a fresh host, passes the job name and its arguments, and returns the job's
 * text. Tests that check feedback call FeedbackService.Clear first, because they read the static
 * AllMessages list and would otherwise see messages left by earlier runs.
 */
using Siemens.Automation.CommonServices;
using Xunit;

namespace Welrator.Tests
{
    /// <summary>M1-M7: the Modbus instruction editors of 003, through the start.</summary>
    public class Part003Tests
    {
        /// <summary>
        /// PlcTypes lists the instruction type ids a controller offers, and TypeObjectId on a block
        /// names the type it belongs to. PLC_3 offers only the type ending in 01 yet holds a block
        /// of the type ending in 02, which the refusal tests on SERVER_DB3 depend on. PLC_4 holds
        /// one plain and one optimized block of the same type. PLC_online sits under the LifeList
        /// object.
        /// </summary>
        private const string Project = @"<project><object type='Project' name='Project1'>
  <object type='Plc' name='PLC_1'>
    <attribute name='Family' value='S7-1500'/><attribute name='PlcTypes' value='00000003-0000-0000-0000-000000000001,00000003-0000-0000-0000-000000000002'/>
    <object type='TechnologicalFeatureData' name='CLIENT_DB'><attribute name='TypeObjectId' value='00000003-0000-0000-0000-000000000001'/></object>
    <object type='TechnologicalFeatureData' name='SERVER_DB'><attribute name='TypeObjectId' value='00000003-0000-0000-0000-000000000002'/></object>
  </object>
  <object type='Plc' name='PLC_2'>
    <attribute name='Family' value='S7-400'/><attribute name='PlcTypes' value='00000003-0000-0000-0000-000000000003,00000003-0000-0000-0000-000000000004'/>
    <object type='TechnologicalFeatureData' name='CP_DB'><attribute name='TypeObjectId' value='00000003-0000-0000-0000-000000000003'/></object>
    <object type='TechnologicalFeatureData' name='PN_DB'><attribute name='TypeObjectId' value='00000003-0000-0000-0000-000000000004'/></object>
  </object>
  <object type='Plc' name='PLC_3'>
    <attribute name='Family' value='S7-1200'/><attribute name='PlcTypes' value='00000003-0000-0000-0000-000000000001'/>
    <object type='TechnologicalFeatureData' name='SERVER_DB3'><attribute name='TypeObjectId' value='00000003-0000-0000-0000-000000000002'/></object>
  </object>
  <object type='Plc' name='PLC_4'>
    <attribute name='Family' value='S7-300'/><attribute name='PlcTypes' value='00000003-0000-0000-0000-000000000001,00000003-0000-0000-0000-000000000002'/>
    <object type='TechnologicalFeatureData' name='SERVER_DB4'><attribute name='TypeObjectId' value='00000003-0000-0000-0000-000000000002'/></object>
    <object type='TechnologicalFeatureData' name='SERVER_DB4_OPT'><attribute name='TypeObjectId' value='00000003-0000-0000-0000-000000000002'/><attribute name='IsOptimized' value='true'/></object>
    <object type='TechnologicalFeatureData' name='CLIENT_DB4'><attribute name='TypeObjectId' value='00000003-0000-0000-0000-000000000001'/></object>
  </object>
  <object type='LifeList' name='Accessible devices'><object type='Plc' name='PLC_online'>
    <attribute name='Family' value='S7-1500'/><attribute name='PlcTypes' value='00000003-0000-0000-0000-000000000002'/>
    <object type='TechnologicalFeatureData' name='SERVER_DB_online'><attribute name='TypeObjectId' value='00000003-0000-0000-0000-000000000002'/></object>
  </object></object>
</object></project>";

        private static string Run(params string[] args)
        {
            // args must hold at least the job name. With an empty array the length becomes -1 and
            // the allocation throws before any host starts.
            string[] rest = new string[args.Length - 1];
            System.Array.Copy(args, 1, rest, 0, rest.Length);
            // A new host is started for every call, so project changes made by one job never reach
            // the next.
            return (string)HostFixture.Start(Project).Run(args[0], rest);
        }

        [Fact]
        public void M1_AddNewDialogOffersTheRedundantServer()
        {
            // M1 takes an instruction type name and a controller name, and reports the add-new
            // dialog entry with its availability on that controller.
            string result = Run("M1", "MB_RED_SERVER", "PLC_1");
            Assert.Contains("AddNewToTypeMB_RED_SERVER", result);
            Assert.Contains("on PLC_1: Available", result);
        }

        [Fact]
        public void M2_ParameterModelFlagsAConnectionIdOfZero()
        {
            // Setting the connection id to 0 makes the parameter model report the non-zero rule.
            Assert.Contains("Id must be non-zero", Run("M2", "PN_DB", "Connection settings.id=0"));
        }

        [Fact]
        public void M2_AnOutOfRangeOctetOverANonZeroOneStaysAndIsFlagged()
        {
            // Writes are applied in order: 5 is stored first, then 300 is written over it. The
            // test expects 300 to be kept and shown with the ip_0_error marker rather than
            // reverted to 5.
            Assert.Contains("short_ip_2_0A?Configuration = 300   [Error: ip_0_error]", Run("M2", "CLIENT_DB", "short_ip_2_0A=5", "short_ip_2_0A=300"));
        }

        [Fact]
        public void M2_OverlappingDataAreasOfOneTypeAreAnError()
        {
            // Areas 1 and 2 share operating mode 1 and their ranges 0..10 and 5..10 overlap on
            // 5..10. The check fires even though they use different data blocks, 5 and 6.
            string result = Run("M2", "SERVER_DB", "OperatingMode_1=1", "int_start_1=0", "int_end_1=10", "int_db_number_1=5",
                "OperatingMode_2=1", "int_start_2=5", "int_end_2=10", "int_db_number_2=6");
            Assert.Contains("db_overlap_error", result);
        }

        [Fact]
        public void M2_TwoUsedAreasMayNotShareADataBlock()
        {
            // Areas 1 and 2 use modes 1 and 3 but the same block number 7, and that alone yields
            // the shared-block message.
            string result = Run("M2", "PN_DB", "OperatingMode_1=1", "int_db_number_1=7", "OperatingMode_2=3", "int_db_number_2=7");
            Assert.Contains("Data areas of same data type must not be placed in same data block.", result);
        }

        [Fact]
        public void M3_TheConfigurationEditorMayOpenOnItsController()
        {
            // The opened result also describes the editor frame: six views backed by
            // ModbusDomainClass, one of them the DataAreas view.
            string opened = Run("M3", "SERVER_DB");
            Assert.StartsWith("SERVER_DB: the Configuration editor may open, opened: Ok", opened);
            Assert.Contains("EditorFrame with 6 views, background logic of ModbusDomainClass", opened);
            Assert.Contains("  DataAreas: DataAreas_Controll on ModbusDomainClass", opened);
        }

        [Fact]
        public void M3_TheEditorIsRefusedInTheLifeListAndOnAControllerWithoutTheInstruction()
        {
            FeedbackService.Clear();
            // A block under the LifeList device is refused, and the refusal is logged under the
            // life-list feedback id.
            Assert.EndsWith("is refused", Run("M3", "SERVER_DB_online"));
            Assert.Contains("FEEDBACK_ID_LIFELIST_EDITOR_NOT_AVAILABLE", FeedbackService.AllMessages);
            // SERVER_DB3 lives on PLC_3, whose PlcTypes lack the block's type, so the editor is
            // refused with a no-start message.
            Assert.EndsWith("is refused", Run("M3", "SERVER_DB3"));
            Assert.Contains(FeedbackService.AllMessages, m => m.StartsWith("MSG_NO_START_FOR_CURR_PLC"));
        }

        [Fact]
        public void M4_TheDataAreasPageIsShownInAWindow()
        {
            // M4 shows the named page, here DataAreas, of PN_DB's editor on its own.
            Assert.Contains("DataAreas_Controll with", Run("M4", "PN_DB", "DataAreas"));
        }

        [Fact]
        public void M5_TheParametersCompile()
        {
            // With no overrides, PN_DB's default parameters compile.
            Assert.StartsWith("PN_DB: compiled", Run("M5", "PN_DB"));
        }

        [Fact]
        public void M5_AConnectionIdOutOfRangeStopsTheCompile()
        {
            FeedbackService.Clear();
            // An id of 4096 is outside the accepted range, so the compile fails and a
            // compile-error feedback is logged.
            Assert.StartsWith("CP_DB: not compiled", Run("M5", "CP_DB", "id=4096"));
            Assert.Contains(FeedbackService.AllMessages, m => m.StartsWith("FEEDBACK_ID_TFP_COMPILE_ERROR"));
        }

        [Fact]
        public void M6_TheConfigurationButtonIsHandledByTheInstructionsOwnStarter()
        {
            string pressed = Run("M6", "SERVER_DB");
            // Pressing the Configuration button on the instance block is routed to MB_RED_SERVER's
            // own EditorStarter type, which opens the same six-view editor.
            Assert.Contains("on _Instance_DB, icon 16x16, pressed: Normal, MB_RED_SERVER.OpenEditorFromPNV.Configuration by Siemens.Welrator.Lang.Modbus.MB_RED_SERVER.EditorStarter: Ok", pressed);
            Assert.Contains("EditorFrame with 6 views, background logic of ModbusDomainClass", pressed);
            // CP_DB's instruction offers no editor button, so M6 stops before pressing anything.
            Assert.EndsWith("shows no editor button", Run("M6", "CP_DB"));
        }

        [Fact]
        public void M6_TheServersOwnStarterRefusesOnceOnAControllerWithoutTheInstruction()
        {
            FeedbackService.Clear();
            Assert.EndsWith("MB_RED_SERVER.EditorStarter: Cancel", Run("M6", "SERVER_DB3"));
            Assert.Single(FeedbackService.AllMessages, m => m.StartsWith("MSG_NO_START_FOR_CURR_PLC"));
        }

        [Fact]
        public void M7_TheEditorReadsItsStrings()
        {
            Assert.Contains("MB_PN_PARAM.Resource: Coils (Read & Write)", Run("M7", "MB_PN_PARAM", "OperatingModeCoils"));
            Assert.Contains("MB_PN_PARAM.Resource holds no string no_such_key", Run("M7", "MB_PN_PARAM", "no_such_key"));
        }

        [Fact]
        public void M3_OnAClassicControllerOnlyAnOptimizedBlockIsRefused()
        {
            // On the classic controller PLC_4 only the optimized server block is refused. The
            // plain server block and the client block both open.
            Assert.StartsWith("SERVER_DB4: the Configuration editor may open, opened: Ok", Run("M3", "SERVER_DB4"));
            Assert.EndsWith("is refused", Run("M3", "SERVER_DB4_OPT"));
            Assert.StartsWith("CLIENT_DB4: the Configuration editor may open, opened: Ok", Run("M3", "CLIENT_DB4"));
        }
    }
}
