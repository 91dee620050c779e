/*
 * Tests for the axis technology object. Each test loads the part009 example project, may edit its
 * XML first, starts a host on it, and checks the text that Host.Run returns for an action code and
 * its arguments. FeedbackService is static and shared between tests: E3 counts messages before its
 * second run, and the refused E5 test changes the user's answer and then puts it back. For that
 * reason the class sits in a collection that runs without parallelism.
 */
using System;
using System.IO;
using System.Linq;
using HostRunner;
using Siemens.Automation.CommonServices;
using Xunit;

namespace Welrator.Tests
{
    /// <summary>Runs alone: one test changes the stand-in user's answer, which is shared.</summary>
    [CollectionDefinition("Part009", DisableParallelization = true)]
    public class Part009Collection
    {
    }

    /// <summary>E1-E9: the axis technology object of part 009, run through the start on its example project.</summary>
    [Collection("Part009")]
    public class Part009Tests
    {
        /// <summary>The example project: an axis on a controller the axis editor supports, one on a controller it refuses.</summary>
        private static Host Start(Action<System.Xml.Linq.XDocument> change = null)
        {
            // The file is first looked for in the build output folder itself. After that the
            // search moves up one parent at a time and looks under examples/HostRunner there. If
            // no ancestor holds it, GetDirectoryName reaches null at the root and Path.Combine
            // throws.
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            string path = Path.Combine(folder, "part009.project.xml");
            while (!File.Exists(path))
            {
                folder = Path.GetDirectoryName(folder);
                path = Path.Combine(folder, "examples", "HostRunner", "part009.project.xml");
            }
            var document = System.Xml.Linq.XDocument.Load(path);
            // Edits are made to the XML before the host parses it. ToString serialises the changed
            // document again, so each test gets its own freshly built project.
            change?.Invoke(document);
            return HostFixture.Start(document.ToString());
        }

        /// <summary>
        /// Descendants finds object elements at any depth, but the member must be a direct
        /// attribute child of the first object with that name. If either is missing, First throws
        /// InvalidOperationException.
        /// </summary>
        private static void SetStartValue(System.Xml.Linq.XDocument document, string axis, string member, string value)
        {
            document.Descendants("object").First(o => (string)o.Attribute("name") == axis)
                .Elements("attribute").First(a => (string)a.Attribute("name") == member)
                .SetAttributeValue("value", value);
        }

        [Fact]
        public void E1_AddedAxisCarriesThePackageOfThePart()
        {
            // Axis_3 is named on PLC_1 and added there. The result is expected to list its data
            // type and the package it was stamped with.
            string result = (string)Start().Run("E1", "PLC_1", "Axis_3");
            Assert.Contains("type: AXIS_REF [UDT 1]", result);
            Assert.Contains("packages: Siemens.Welrator.Tech.EasyMotionControl 2.0.0.0.0", result);
        }

        [Fact]
        public void E2_RampUpTimeFollowsMaximumVelocity()
        {
            // 200 length units/s at 50 % override with 25 units/s² take 4 s.
            string result = (string)Start().Run("E2", "Axis_1", "Ax.MaxVelocity?Configuration=200");
            // The derived ramp-up time is shown as read-only, with its unit.
            Assert.Contains("RampUpTime?Configuration = 4 s (read-only)", result);
        }

        [Fact]
        public void E2_OverrideAboveHundredPercentIsInvalid()
        {
            // An override of 150 % is kept and shown, but it is marked invalid instead of being
            // refused.
            string result = (string)Start().Run("E2", "Axis_1", "Ax.Override?Configuration=150");
            Assert.Contains("Ax.Override?Configuration = 150 % (invalid)", result);
        }

        [Fact]
        public void E3_EditorOpensOnASupportedControllerOnly()
        {
            Host host = Start();
            string[] lines = ((string)host.Run("E3", "Axis_1", "EasyMotionControl.OpenEditorFromPNV.Diagnostics")).Split(new[] { Environment.NewLine }, StringSplitOptions.None);
            Assert.Equal("EasyMotionControl.OpenEditorFromPNV.Diagnostics on Axis_1: Ok", lines[0]);
            Assert.Equal("EditorFrame with 3 views, background logic of EmcDomainClass", lines[1]);
            Assert.Equal("  Viewer.Diagnostics.AxisErrorsView: ucAxisError on EmcDomainClass", lines[3]);
            // AllMessages keeps messages from earlier runs, so the count taken here lets Skip
            // search only the messages that the Axis_2 run adds.
            int messages = FeedbackService.AllMessages.Count;
            // Axis_2 sits on the controller that the editor refuses. Here the command is cancelled
            // and is expected to raise the no-start message.
            Assert.EndsWith("Cancel", (string)host.Run("E3", "Axis_2"));
            Assert.Contains(FeedbackService.AllMessages.Skip(messages), m => m.Contains("FEEDBACK_ID_NO_START_ON_THIS_CPU"));
        }

        [Fact]
        public void E4_EachConfigurationViewOpensInAWindow()
        {
            string[] lines = ((string)Start().Run("E4", "Axis_1")).Split(new[] { Environment.NewLine }, StringSplitOptions.None);
            // Ten configuration views are expected, one per line, and each one must have at least
            // one control.
            Assert.Equal(10, lines.Length);
            Assert.All(lines, line => Assert.DoesNotContain("with 0 controls", line));
        }

        [Fact]
        public void E5_TakingManualControlGoesOnlineAndWaitsForJogging()
        {
            // With the default Ok answer, activating the control panel turns on both manual
            // control and monitoring, and the test state ends waiting for jogging.
            string result = (string)Start().Run("E5", "Axis_1", "ControlPanelView", "activate");
            Assert.Contains("manual control: True, monitoring: True, test state: WaitingForJogging", result);
        }

        [Fact]
        public void E5_RefusedManualControlStaysOffline()
        {
            // Answer is shared static state. The finally block puts back Ok even when the
            // assertion fails, so later tests keep confirming.
            FeedbackService.Answer = ConfirmationResult.Cancel;
            try
            {
                string result = (string)Start().Run("E5", "Axis_1", "ControlPanelView", "activate");
                Assert.Contains("manual control: False, monitoring: False, test state: Off", result);
            }
            finally
            {
                FeedbackService.Answer = ConfirmationResult.Ok;
            }
        }

        [Fact]
        public void E6_DriveErrorLightsItsLed()
        {
            // Only the drive error start value is set true, so exactly one of the 18 LEDs is
            // expected to be lit.
            string result = (string)Start(d => SetStartValue(d, "Axis_1", "Ax.Err.DriveErr", "true")).Run("E6", "Axis_1", "AxisErrorsView");
            Assert.Contains("1 of 18 LEDs on, AxErrDriveErr", result);
        }

        [Fact]
        public void E7_CompileSnapsTheAxisLengthToWholeSteps()
        {
            // 10 per revolution over 200 steps is 0.05 per step; 2000 long gives 40000 steps.
            string result = (string)Start().Run("E7", "Axis_1");
            Assert.Contains("compile Axis_1: ok", result);
            Assert.Contains("Ax.AchsLaenge_D = 40000", result);
            // With the default length no axis length error flag is set.
            Assert.Contains("Ax.Config.Err_AxisLength = False", result);
        }

        [Fact]
        public void E7_AnAxisLongerThanARealHoldsExactlyIsAConfigurationError()
        {
            // Only the upper axis limit is raised. The compile is then expected to set the axis
            // length error flag.
            Host host = Start(d => SetStartValue(d, "Axis_1", "Ax.AxisLimitMax", "20000000.0"));
            string result = (string)host.Run("E7", "Axis_1");
            Assert.Contains("Ax.Config.Err_AxisLength = True", result);
        }

        [Fact]
        public void E8_ThreeEditorButtonsNameTheConnectedAxis()
        {
            string[] lines = ((string)Start().Run("E8", "MC_Call_1", "Axis_1")).Split(new[] { Environment.NewLine }, StringSplitOptions.None);
            // The first space-separated word of each line is the button position: three buttons,
            // at 100, 200 and 300.
            Assert.Equal(new[] { "100", "200", "300" }, lines.Select(l => l.Split(' ')[0]));
            Assert.All(lines, line => Assert.Contains("Axis_1", line));
        }

        [Fact]
        public void E9_TenPrintedPagesShowTheAxisValues()
        {
            string result = (string)Start().Run("E9", "Axis_1");
            Assert.StartsWith("10 printed pages", result);
            // The Controller page is expected to bind four of its five controls, and the manual
            // velocity shows 10.
            Assert.Contains("ExtendedParams - Mechanics - Controller: ucController with 5 controls, 4 bound, Ax.ManVelocity?Configuration shows 10", result);
        }
    }
}
