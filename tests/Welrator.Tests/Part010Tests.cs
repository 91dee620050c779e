/*
 * Tests for the PID controllers. They run actions P1 to P8 against an inline project whose
 * controllers sit on two controllers. Start clears FeedbackService before each host starts, so
 * Assert.Equal on AllMessages sees only the messages of that run. The assembly-wide
 * CollectionBehavior disables parallel tests, which keeps that shared message list to one test at
 * a time. The licence check refuses every request, so the tests expect NotLicensed, Cancel or the
 * no-licence message wherever an instance is created or an editor is opened.
 */
using HostRunner;
using Siemens.Automation.CommonServices;
using Xunit;

namespace Welrator.Tests
{
    /// <summary>P1-P8: the PID controllers of part 010, behind the licence check the stand-in always refuses.</summary>
    public class Part010Tests
    {
        /// <summary>
        /// PLC_1 lists a library version for each TypeObjectId used on it. The expected package
        /// follows that version: V1.1 gives the V12 package and V1.0 gives the older one. PLC_2
        /// lists no library at all, so its instance is refused before the licence check. In
        /// PID_ITL_ON, I_ITLVAL 5.0 lies below LMN_LLM 10.0 while I_ITL_ON is true. PID_CP gives TD
        /// 10 and D_F 5, so the time lag is 10 / 5 = 2 s. PLAIN_DB is a plain data block with no
        /// subtype.
        /// </summary>
        private const string Project = @"<project>
  <object type='Installation' name='Installation'>
    <attribute name='Packages' value='Siemens.Welrator.Tech.PidClassicControl@2.0.0.0.0;Siemens.Welrator.Tech.PidClassicControl.V12@2.0.0.0.1'/>
  </object>
  <object type='Plc' name='PLC_1'>
    <attribute name='Library.564CE672-F54B-4188-9BB9-FB0B4BC0E843' value='V1.1'/>
    <attribute name='Library.8A9AF3A7-E038-4A3D-8AF3-D152A7587B97' value='V1.0'/>
    <attribute name='Library.C6560D92-6EE3-401E-976E-84DDBE6C4C48' value='V1.1'/>
    <object type='TechnologicalDataBlock' name='PID_C'>
      <attribute name='Subtype' value='DB.TO.PID.Basic.CONT_C'/>
      <attribute name='TypeObjectId' value='564CE672-F54B-4188-9BB9-FB0B4BC0E843'/>
      <attribute name='CYCLE' value='T#1s'/>
      <attribute name='GAIN' value='2.0'/>
      <attribute name='TI' value='T#20s'/>
      <attribute name='TD' value='T#10s'/>
      <attribute name='TM_LAG' value='T#2s'/>
      <attribute name='P_SEL' value='true'/>
      <attribute name='I_SEL' value='true'/>
      <attribute name='D_SEL' value='false'/>
      <attribute name='MAN_ON' value='true'/>
      <attribute name='LMN_LLM' value='10.0'/>
      <attribute name='I_ITL_ON' value='false'/>
      <attribute name='I_ITLVAL' value='5.0'/>
    </object>
    <object type='TechnologicalDataBlock' name='PID_ITL_ON'>
      <attribute name='Subtype' value='DB.TO.PID.Basic.CONT_C'/>
      <attribute name='TypeObjectId' value='564CE672-F54B-4188-9BB9-FB0B4BC0E843'/>
      <attribute name='CYCLE' value='T#1s'/>
      <attribute name='TD' value='T#10s'/>
      <attribute name='TM_LAG' value='T#2s'/>
      <attribute name='LMN_LLM' value='10.0'/>
      <attribute name='I_ITL_ON' value='true'/>
      <attribute name='I_ITLVAL' value='5.0'/>
    </object>
    <object type='DataBlock' name='PLAIN_DB'/>
    <object type='TechnologicalDataBlock' name='PID_ZERO_CYCLE'>
      <attribute name='Subtype' value='DB.TO.PID.Basic.CONT_C'/>
      <attribute name='TypeObjectId' value='564CE672-F54B-4188-9BB9-FB0B4BC0E843'/>
      <attribute name='CYCLE' value='T#0s'/>
      <attribute name='TD' value='T#10s'/>
      <attribute name='TM_LAG' value='T#2s'/>
    </object>
    <object type='TechnologicalDataBlock' name='PID_S'>
      <attribute name='Subtype' value='DB.TO.PID.Basic.CONT_S'/>
      <attribute name='TypeObjectId' value='8A9AF3A7-E038-4A3D-8AF3-D152A7587B97'/>
    </object>
    <object type='TechnologicalDataBlock' name='PID_CP'>
      <attribute name='Subtype' value='DB.TO.PID.Basic.TCONT_CP'/>
      <attribute name='TypeObjectId' value='C6560D92-6EE3-401E-976E-84DDBE6C4C48'/>
      <attribute name='TD' value='10.0'/>
      <attribute name='D_F' value='5.0'/>
    </object>
  </object>
  <object type='Plc' name='PLC_2'>
    <object type='TechnologicalDataBlock' name='PID_ON_PLC_2'>
      <attribute name='Subtype' value='DB.TO.PID.Basic.CONT_C'/>
      <attribute name='TypeObjectId' value='564CE672-F54B-4188-9BB9-FB0B4BC0E843'/>
    </object>
  </object>
</project>";

        private static Host Start()
        {
            // Without this clear, the exact message-list assertions would also see messages from
            // earlier tests.
            FeedbackService.Clear();
            return HostFixture.Start(Project);
        }

        [Fact]
        public void P1_AddingAPidInstanceIsNotLicensed()
        {
            // Creating a CONT_C instance on PLC_1 stops at the licence check.
            Assert.Equal("CONT_C on PLC_1: NotLicensed", Start().Run("P1", "PLC_1", "CONT_C"));
        }

        /// <summary>PID_C's init value lies below the output limit, but I_ITL_ON is false: no error.</summary>
        [Fact]
        public void P2_ACreatedInstanceIsStampedWithThePackageOfItsLibraryVersion()
        {
            // PID_C's TypeObjectId is listed at V1.1 on PLC_1, so it is expected to get the V12
            // package, version 2.0.0.0.1.
            Assert.Equal("PID_C: Siemens.Welrator.Tech.PidClassicControl.V12 2.0.0.0.1; compiled", Start().Run("P2", "PID_C"));
        }

        [Fact]
        public void P2_APlainDataBlockIsNoPidObject()
        {
            // A DataBlock without Subtype or TypeObjectId gets no package but still compiles.
            Assert.Equal("PLAIN_DB: no package; compiled", Start().Run("P2", "PLAIN_DB"));
        }

        [Fact]
        public void P2_AnInstanceOfTheV10LibraryGetsTheOlderPackage()
        {
            // PID_S's TypeObjectId is listed at V1.0, so it is expected to get the base package,
            // version 2.0.0.0.0.
            Assert.Equal("PID_S: Siemens.Welrator.Tech.PidClassicControl 2.0.0.0.0; compiled", Start().Run("P2", "PID_S"));
        }

        /// <summary>A sample time of zero is out of its limit; an init value below the output limit is an error while I_ITL_ON is true.</summary>
        [Theory]
        [InlineData("PID_ZERO_CYCLE", "CYCLE")]
        [InlineData("PID_ITL_ON", "I_ITLVAL")]
        public void P2_AParameterInErrorIsACompileError(string instance, string parameter)
        {
            // Compilation is expected to fail and to report exactly one compile error, naming the
            // failing parameter.
            Assert.EndsWith("; not compiled", (string)Start().Run("P2", instance));
            // Assert.Equal compares the whole list, so no other message may appear. This relies on
            // the clear done in Start.
            Assert.Equal(new[] { "FEEDBACK_ID_TFP_COMPILE_ERROR (" + parameter + ")" }, FeedbackService.AllMessages);
        }

        [Fact]
        public void P3_OpeningAnEditorIsRefusedWithTheNoLicenceMessage()
        {
            // The editor command is cancelled, and the no-licence message is raised.
            Assert.Equal("OpenEditorFromPNV.ContC.Configuration: Cancel", Start().Run("P3", "PID_C"));
            Assert.Contains("FEEDBACK_ID_NO_LICENSE", FeedbackService.AllMessages);
        }

        [Fact]
        public void P3_AControllerWithoutTheBlockRefusesTheEditorBeforeTheLicenceCheck()
        {
            // PLC_2 holds no library entry for CONT_C. The editor is not opened, and the only
            // message is the no-start one, so the licence check is never reached.
            Assert.Equal("OpenEditorFromPNV.ContC.Configuration: not opened", Start().Run("P3", "PID_ON_PLC_2"));
            Assert.Equal(new[] { "MSG_NO_START_FOR_CURR_PLC (CONT_C)" }, FeedbackService.AllMessages);
        }

        [Fact]
        public void P4_TheParameterModelTakesAChangedGain()
        {
            // The new gain is read back with its display name.
            Assert.Equal("GAIN?Configuration = 3.5 \"Proportional Gain:\"", Start().Run("P4", "PID_C", "GAIN", "3.5"));
        }

        [Fact]
        public void P4_ANegativeResetTimeIsOutOfLimits()
        {
            // A reset time of -1 s is kept, shown with its unit and flagged as out of limits.
            Assert.Equal("TI?Configuration = -1 \"Reset Time:\" [s] out of limits", Start().Run("P4", "PID_C", "TI", "-1"));
        }

        [Fact]
        public void P4_TheOperatingModeFollowsTheSelectedActions()
        {
            Assert.Equal("OperatingMode?Configuration = 3 \"Operating Mode:\"", Start().Run("P4", "PID_C", "OperatingMode"));
        }

        [Fact]
        public void P4_TheTimeLagIsTheDerivativeTimeOverTheDerivativeFactor()
        {
            // For PID_CP, TD 10.0 over D_F 5.0 gives the read-only time lag of 2 s.
            Assert.Equal("TimeLag?Configuration = 2 \"TimeLagDisplayName\" [s] read-only", Start().Run("P4", "PID_CP", "TimeLag"));
        }

        [Fact]
        public void P5_TheControllerViewIsShown()
        {
            // The controller view of the configuration is built with 19 controls.
            Assert.Equal("ContC.Configuration.ControllerView: Controller with 19 controls", Start().Run("P5", "PID_C", "Controller"));
        }

        [Fact]
        public void P6_TheCommissioningHeaderTracesSetpointProcessValueAndOutput()
        {
            // The commissioning header has 4 controls and traces SP_INT, PV and LMN.
            Assert.Equal("ContC.Commissioning.HeaderView: Header with 4 controls; trace signals SP_INT, PV, LMN", Start().Run("P6", "PID_C", "Header"));
        }

        [Fact]
        public void P6_ClosingTheMonitoredViewInManualModeWarns()
        {
            // PID_C has MAN_ON true, so closing the monitored view raises exactly one manual-mode
            // warning, and closing is still allowed.
            Assert.EndsWith("; may close: True", (string)Start().Run("P6", "PID_C", "Header", "monitor"));
            Assert.Equal(new[] { "FEEDBACK_COMMISSIONING_IN_MANUAL_MODE (PID_C)" }, FeedbackService.AllMessages);
        }

        [Fact]
        public void P6_SendingTheTunedGainWritesItToTheControllerOnlyWhileMonitoring()
        {
            // The arguments enter the tuned gain, press the send button and then read GAIN?Online.
            // When monitoring, the online gain becomes 3.5.
            Assert.EndsWith("GAIN?Online = 3.5; may close: True",
                (string)Start().Run("P6", "PID_C", "CompositeControl", "monitor", "textBoxGain=3.5", "SendOptimizationValuesToCPUButton=true", "@GAIN?Online"));
            // Without monitor, neither edit takes effect: the gain box stays read-only at the
            // configured 2, the send button is disabled, and no online gain is written.
            Assert.EndsWith("; not edited: textBoxGain = 2 \"P-Rate:\" read-only; not edited: SendOptimizationValuesToCPUButton = False \"Send PID Parameters to CPU\" disabled; GAIN?Online = (none)",
                (string)Start().Run("P6", "PID_C", "CompositeControl", "textBoxGain=3.5", "SendOptimizationValuesToCPUButton=true", "@GAIN?Online"));
        }

        [Fact]
        public void P6_AnInvalidResetTimeDisablesTheSendButton()
        {
            // While monitoring, a reset time of -1 disables the send button, so no online TI value
            // is written.
            Assert.EndsWith("; not edited: SendOptimizationValuesToCPUButton = False \"Send PID Parameters to CPU\" disabled; TI?Online = (none); may close: True",
                (string)Start().Run("P6", "PID_C", "CompositeControl", "monitor", "textBoxTi=-1", "SendOptimizationValuesToCPUButton=true", "@TI?Online"));
        }

        [Fact]
        public void P7_TheConfigurationButtonOpensTheEditorBehindTheLicenceCheck()
        {
            // Button 0 is listed and pressed. The press is expected to report Done even though the
            // licence check still raises its message.
            string result = (string)Start().Run("P7", "PID_C", "0");
            Assert.StartsWith("0 CommandMenuItemOpenEditorConfigurationLabelText", result);
            Assert.EndsWith("pressed 0: Done", result);
            Assert.Contains("FEEDBACK_ID_NO_LICENSE", FeedbackService.AllMessages);
        }

        [Fact]
        public void P8_PrintingGivesTheThreeConfigurationPagesBoundToTheParameters()
        {
            // Replace turns the platform's line breaks into \r\n so the expected literal matches
            // on any system. Time parameters appear in seconds, for example TI T#20s as 20.
            Assert.Equal("ViewFrameCaptionErrorSignalCreation: Siemens.Welrator.Tech.PIDClassic.FB.ContC.Configuration.ErrorSignalCreation\r\n"
                + "ViewFrameCaptionController: Siemens.Welrator.Tech.PIDClassic.FB.ContC.Configuration.Controller, TM_LAG?Configuration 2, TD?Configuration 10, "
                + "DT1?Configuration 5, I_ITLVAL?Configuration 5, TI?Configuration 20, GAIN?Configuration 2\r\n"
                + "ViewFrameCaptionManipulatedValue: Siemens.Welrator.Tech.PIDClassic.FB.ContC.Configuration.ManipulatedValue, LMN_LLM?Configuration 10",
                ((string)Start().Run("P8", "PID_C")).Replace(System.Environment.NewLine, "\r\n"));
        }
    }
}
