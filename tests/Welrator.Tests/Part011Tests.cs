/*
 * Tests for the counter and encoder technology modules of the example project, run through a
 * scripted host. Each test names a command (T1 to T13) and its arguments and checks the text the
 * host returns. Start loads the project XML from the test output directory into a new host. Run
 * starts such a host for every call, so state inside the host does not carry from one Run to the
 * next. The last two tests keep the host so they can inspect its views and objects directly.
 */
using System;
using System.IO;
using System.Linq;
using Siemens.Automation.CommonServices;
using Siemens.Welrator.PlcLanguages.TechnologicalService;
using Xunit;

namespace Welrator.Tests
{
    /// <summary>
    /// Part 011 (counter and encoder technology modules) through the start, on the example project
    /// with Counter_1 (HSC1500) and Encoder_1 (SSI absolute encoder).
    /// </summary>
    public class Part011Tests
    {
        /// <summary>
        /// Reads part011.project.xml, which must be copied next to the test assembly, and starts a
        /// host on its text.
        /// </summary>
        private static HostRunner.Host Start()
        {
            return HostFixture.Start(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "part011.project.xml")));
        }

        /// <summary>
        /// The first argument is the command name and the rest are its arguments. For example,
        /// Run("T2", "Encoder_1", "Configuration.SSIParam.MSB") runs T2 with two arguments. The
        /// result is cast to string, so every command used here must return text.
        /// </summary>
        private static string Run(params string[] args)
        {
            return (string)Start().Run(args[0], args.Skip(1).ToArray());
        }

        [Fact]
        public void T1_TheCreateHookStampsThePackageAndTheCopyHookClearsTheHardwareLink()
        {
            string result = Run("T1", "Counter_1");
            Assert.Contains("type High_Speed_Counter", result);
            Assert.Contains("packages Siemens.Welrator.Tech.TechModules.V12.0.1.0 1.0.1.0.0", result);
            // The copy is named Counter_1_1. Its HWID goes from HW_SUBMODULE:0 to HW_SUBMODULE
            // with nothing after the colon, which the line end in the expected text pins down.
            Assert.Contains("Counter_1_1 Configuration.HWID: HW_SUBMODULE:0 -> HW_SUBMODULE:" + Environment.NewLine, result);
        }

        [Fact]
        public void T2_TheParameterModelReadsTheDataBlock()
        {
            Assert.Contains("Configuration.SSIParam.MSB = 12", Run("T2", "Encoder_1", "Configuration.SSIParam.MSB"));
        }

        [Fact]
        public void T2_AnAbsolutePathOfOneSegmentNamesAPropertyOfTheRoot()
        {
            // The verbatim string keeps both leading backslashes, so the path given is absolute
            // with the single segment ConfigurationProperties. The host prints the type of the
            // node it resolves to.
            Assert.Contains(@"\\ConfigurationProperties = Siemens.Welrator.Tech.TechModules.DataBinding.PropertyContainerTreeNode", Run("T2", "Counter_1", @"\\ConfigurationProperties"));
        }

        [Fact]
        public void T3_TheConfigurationEditorOpensWithTheViewsOfVersion3AndGoesToAProperty()
        {
            string result = Run("T3", "Counter_1", "Configuration", "Configuration.Values.StartValue");
            // Nine views are expected, with the version 3 DQ0 behaviour view and without the
            // hysteresis view.
            Assert.Contains("9 views", result);
            Assert.Contains("BehaviorDQ0View_V3", result);
            Assert.DoesNotContain("HysteresisView", result);
            Assert.Contains("go to Configuration.Values.StartValue: TextBox Configuration.Values.StartValue showing 0", result);
        }

        [Fact]
        public void T3_AGoToToAPropertyOfNoControlFocusesNothing()
        {
            Assert.Contains("go to NoSuchProperty: nothing focused", Run("T3", "Counter_1", "Configuration", "NoSuchProperty"));
        }

        [Fact]
        public void T3_TheChannelOfAnEncoderWithoutModuleIsDisabledSoTheGoToFocusesNothing()
        {
            // Encoder_1 has no module, so its channel control is disabled and cannot take focus.
            Assert.Contains("go to Configuration.ChannelNo: nothing focused", Run("T3", "Encoder_1", "Configuration", "Configuration.ChannelNo"));
        }

        [Fact]
        public void T3_AModuleInTheAccessibleDevicesOrAnObjectThatIsNoModuleDoesNotOpen()
        {
            Assert.Equal("PLC_1 Configuration editor: none opened", Run("T3", "PLC_1", "Configuration"));
            // FeedbackService is cleared between the two runs, so the check below only sees
            // messages raised by the Counter_online run.
            FeedbackService.Clear();
            Assert.Equal("Counter_online Configuration editor: none opened", Run("T3", "Counter_online", "Configuration"));
            Assert.Contains(FeedbackService.AllMessages, m => m.StartsWith("MSG_NO_START_FROM_LIFELIST", StringComparison.Ordinal));
        }

        [Fact]
        public void T4_TheCounterConfigurationViewsShowInWindows()
        {
            Assert.Contains("CounterInputsView: CounterInputs with", Run("T4"));
        }

        [Fact]
        public void T5_TheEncoderConfigurationViewsShowInWindows()
        {
            Assert.Contains("SSIAbsoluteEncoderView: SSIAbsoluteEncoder with", Run("T5"));
        }

        [Fact]
        public void T6_TheEditorGoesOnlineShowsTheOnlineValuesAndWritesOne()
        {
            string result = Run("T6", "Counter_1", "SwGate", "true");
            Assert.Contains("Counter_1 monitoring True, editor Online", result);
            Assert.Contains("  CountValue = 1234", result);
            Assert.Contains("  SwGate = True", result);
        }

        [Fact]
        public void T7_TheDiagnosticsViewShows()
        {
            Assert.Contains("DiagnosticsStatusView: DiagnosticsStatus with", Run("T7", "Counter_1"));
        }

        [Fact]
        public void T8_TheCounterOnAHardwareChannelCompilesAndTheOneWithoutDoesNot()
        {
            string connected = Run("T8", "Counter_2");
            // Counter_2 sits on a hardware channel, so both the Compile and the PostCompile steps
            // are expected for it. Counter_1 attaches but does not compile.
            Assert.Contains("Counter_2: attached True, compiled True", connected);
            Assert.Contains("Compile Counter_2, PostCompile Counter_2", connected);
            Assert.Contains("attached True, compiled False", Run("T8", "Counter_1"));
        }

        [Fact]
        public void T9_EachEditorButtonOpensItsEditor()
        {
            string result = Run("T9", "Encoder_1");
            Assert.Contains("200 Text_Commissioning (icon): Ok, editor Encoder_1 with InterfaceView", result);
            Assert.Contains("300 Text_Diagnostics (icon): Ok, editor Encoder_1 with StatusView", result);
        }

        [Fact]
        public void T10_TheCounterPrintsItsValuesWithoutTheHysteresisPageFromVersion3()
        {
            string result = Run("T10", "Counter_1");
            Assert.Contains("9 printed pages", result);
            Assert.Contains("Text_Measuring_Value: Measurement with 9 controls, Configuration.Measuring.SpeedUnit = 3", result);
            Assert.DoesNotContain("Hysteresis", result);
        }

        [Fact]
        public void T11_GlobalSearchFindsParametersOfBothModules()
        {
            Assert.Contains("TO:Configuration.SSIParam", Run("T11", "Text_"));
        }

        [Fact]
        public void T12_ScriptingWritesAParameter()
        {
            Assert.Equal("Configuration.Values.StartValue = 7", Run("T12", "Counter_1", "Configuration.Values.StartValue", "7"));
        }

        [Fact]
        public void T12_ScriptingRefusesAValueOfTheWrongType()
        {
            // The text "abc" cannot be read as the numeric parameter, so the host answers with the
            // message key instead of writing a value.
            Assert.Equal("Configuration.Values.StartValue refused: Msg_InvalidParameterValue", Run("T12", "Counter_1", "Configuration.Values.StartValue", "abc"));
        }

        [Fact]
        public void T13_SetPropertyWritesAnEnumMemberUndoablyAndRedoably()
        {
            // The four expected lines are joined with the platform line end: the initial value 0,
            // the value 3 after the set, 0 again after undo, and 3 after redo, each shown with its
            // USInt type.
            Assert.Equal(string.Join(Environment.NewLine, "Configuration.CounterInputs.SignalType: 0 (USInt:0)", "set: 3 (USInt:3)", "undo: 0 (USInt:0)", "redo: 3 (USInt:3)"),
                Run("T13", "Counter_1", "Configuration.CounterInputs.SignalType", "3"));
        }

        [Fact]
        public void T3_TheDisabledPictureOfTheEncodersCommissioningViewIsItsImage()
        {
            // The host is kept rather than going through Run, so the opened editor can be
            // inspected after the command.
            var host = Start();
            host.Run("T3", "Encoder_1", "Commissioning");
            // The last frame group is taken as the editor that T3 has just opened.
            var view = host.ViewManager.FrameGroups.Last().ViewFrames[0].View.Control;
            var picture = (Siemens.Automation.UI.Controls.GraphicsContainer)view.Controls.Find("InterfaceImage", true)[0];
            Assert.NotNull(picture.Image);
            // Assert.Same checks that both properties hold the same image instance, not merely
            // equal images.
            Assert.Same(picture.Image, picture.DisabledImage);
        }

        [Fact]
        public void T12_AScriptWritingWithoutCommandStoresTheScaledValue()
        {
            // T12 with only the object name is run first so the host is set up before the provider
            // is queried.
            var host = Start();
            host.Run("T12", "Counter_1");
            var provider = (ITechnologicalParameterProvider)host.Object("Counter_1").GetService(typeof(ITechnologicalParameterProvider));
            provider.Parameters.First(p => p.PropertyName == "Configuration.Measuring.UpdateTime").SetValueWithoutCommand(0.5f);
            // The float 0.5 is stored as UDInt 500, a factor of 1000 between the value written and
            // the stored attribute.
            Assert.Equal("UDInt:500", host.Object("Counter_1").GetAttribute("Configuration.Measuring.UpdateTime"));
        }
    }
}
