/*
 * Builds and publishes the per-test property set for four jog tests, indexed 0 to 3 (wiring,
 * velocity, homing, distance), on an owning domain object. Each property's enable, read-only and
 * value calculations depend on the shared test-state property. The constructor only creates the
 * properties and looks up the shared ones. Assemble must run afterwards to register them and
 * attach their calculators: it does each test group, then the header labels. OnTestBegin stores
 * the active test index, which the calculators compare with each property's own index, so while
 * jogging only the active test's controls stay enabled.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Siemens.Automation.Basics;
using Siemens.Welrator.Tech.Framework;
using Siemens.Welrator.Tech.Framework.Domain;
using Siemens.Welrator.Tech.Framework.Property;
using Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources;
using Siemens.Welrator.Tech.EasyMotionControl.DomainLogic.Tools;
using Siemens.Welrator.Tech.Framework.Facades;
using Siemens.Automation.UI.Controls;

namespace Siemens.Welrator.Tech.EasyMotionControl.DomainLogic.Commissioning
{
    internal class TestPropertyProvider
    {
        /// <summary>
        /// Domain object that receives every property through DoAddPublicProperty and supplies
        /// IsMonitoring, which gates every enable, read-only and setpoint calculation below.
        /// </summary>
        private readonly EmcDomainClass owner;

        /// <summary>
        /// Shared test state; its value is cast to CommissioningAssembly.TestState, and every
        /// property here registers a calculation dependency on it.
        /// </summary>
        private ITfpProperty m_TestState;
        /// <summary>
        /// Scale factor for the setpoint output: specified velocity is treated as a percentage of
        /// this value.
        /// </summary>
        private ITfpProperty m_RefMaximumVelocity;
        /// <summary>
        /// States that count as jogging; calculators test membership with Contains to tell jogging
        /// from waiting.
        /// </summary>
        private List<CommissioningAssembly.TestState> m_Jogging = CommissioningAssembly.GetJoggingState;

        /// <summary>
        /// Index of the active test, matched against the 0 to 3 passed per group; the initial 4
        /// matches no group, so no test counts as active until OnTestBegin runs.
        /// </summary>
        private ushort m_WhichTest;

        /// <summary>
        /// Each test owns the same six properties: two jog buttons, actual output, specified
        /// velocity, setpoint output and ramp-up time. The buttons are typed as plain
        /// VolatileProperty but built as VolatileProperty&lt;bool&gt;.
        /// </summary>
        internal VolatileProperty m_WiringButtonJogForwards;
        internal VolatileProperty m_WiringButtonJogReverse;
        internal VolatileProperty<float> m_WiringActualOutput;
        private VolatileProperty<short> m_WiringSpecifiedVelocity;
        internal VolatileProperty<float> m_WiringSetpointOutput;
        internal VolatileProperty<short> m_WiringRampUpTime;

        internal VolatileProperty m_VelocityButtonJogForwards;
        internal VolatileProperty m_VelocityButtonJogReverse;
        internal VolatileProperty<float> m_VelocityActualOutput;
        private VolatileProperty<short> m_VelocitySpecifiedVelocity;
        internal VolatileProperty<float> m_VelocitySetpointOutput;
        internal VolatileProperty<short> m_VelocityRampUpTime;

        internal VolatileProperty m_HomingButtonJogForwards;
        internal VolatileProperty m_HomingButtonJogReverse;
        internal VolatileProperty<float> m_HomingActualOutput;
        private VolatileProperty<short> m_HomingSpecifiedVelocity;
        internal VolatileProperty<float> m_HomingSetpointOutput;
        internal VolatileProperty<short> m_HomingRampUpTime;


        internal VolatileProperty m_DistanceButtonJogForwards;
        internal VolatileProperty m_DistanceButtonJogReverse;
        internal VolatileProperty<float> m_DistanceActualOutput;
        private VolatileProperty<short> m_DistanceSpecifiedVelocity;
        internal VolatileProperty<float> m_DistanceSetpointOutput;
        internal VolatileProperty<short> m_DistanceRampUpTime;


        /// <summary>
        /// Creates every property as an input with its start value: false for buttons, 0 for
        /// outputs and velocity, 2000 for ramp-up time. Nothing is registered or wired here.
        /// </summary>
        internal TestPropertyProvider(EmcDomainClass owner)
        {
            this.owner = owner;

            m_WhichTest = 4;
            m_TestState = this.owner.GetPublicProperty("Vol.Test.State");

            m_WiringButtonJogForwards = new VolatileProperty<bool>("WiringButtonJogForwards", owner, false, Derivation.Input);
            m_WiringButtonJogReverse = new VolatileProperty<bool>("WiringButtonJogReverse", owner, false, Derivation.Input);
            m_WiringActualOutput = new VolatileProperty<float>("WiringActualOutput", owner, 0, Derivation.Input);
            m_WiringSpecifiedVelocity = new VolatileProperty<short>("WiringSpecifiedVelocity", owner, 0, Derivation.Input);
            m_WiringSetpointOutput = new VolatileProperty<float>("WiringSetpointOutput", owner, 0, Derivation.Input);
            m_WiringRampUpTime = new VolatileProperty<short>("WiringRampUpTime", owner, 2000, Derivation.Input);

            m_VelocityButtonJogForwards = new VolatileProperty<bool>("VelocityButtonJogForwards", owner, false, Derivation.Input);
            m_VelocityButtonJogReverse = new VolatileProperty<bool>("VelocityButtonJogReverse", owner, false, Derivation.Input);
            m_VelocityActualOutput = new VolatileProperty<float>("VelocityActualOutput", owner, 0, Derivation.Input);
            m_VelocitySpecifiedVelocity = new VolatileProperty<short>("VelocitySpecifiedVelocity", owner, 0, Derivation.Input);
            m_VelocitySetpointOutput = new VolatileProperty<float>("VelocitySetpointOutput", owner, 0, Derivation.Input);
            m_VelocityRampUpTime = new VolatileProperty<short>("VelocityRampUpTime", owner, 2000, Derivation.Input);

            m_HomingButtonJogForwards = new VolatileProperty<bool>("HomingButtonJogForwards", owner, false, Derivation.Input);
            m_HomingButtonJogReverse = new VolatileProperty<bool>("HomingButtonJogReverse", owner, false, Derivation.Input);
            m_HomingActualOutput = new VolatileProperty<float>("HomingActualOutput", owner, 0, Derivation.Input);
            m_HomingSpecifiedVelocity = new VolatileProperty<short>("HomingSpecifiedVelocity", owner, 0, Derivation.Input);
            m_HomingSetpointOutput = new VolatileProperty<float>("HomingSetpointOutput", owner, 0, Derivation.Input);
            m_HomingRampUpTime = new VolatileProperty<short>("HomingRampUpTime", owner, 2000, Derivation.Input);

            m_DistanceButtonJogForwards = new VolatileProperty<bool>("DistanceButtonJogForwards", owner, false, Derivation.Input);
            m_DistanceButtonJogReverse = new VolatileProperty<bool>("DistanceButtonJogReverse", owner, false, Derivation.Input);
            m_DistanceActualOutput = new VolatileProperty<float>("DistanceActualOutput", owner, 0, Derivation.Input);
            m_DistanceSpecifiedVelocity = new VolatileProperty<short>("DistanceSpecifiedVelocity", owner, 0, Derivation.Input);
            m_DistanceSetpointOutput = new VolatileProperty<float>("DistanceSetpointOutput", owner, 0, Derivation.Input);
            m_DistanceRampUpTime = new VolatileProperty<short>("DistanceRampUpTime", owner, 2000, Derivation.Input);

            // Online drive value used to scale specified velocity into the setpoint output.
            m_RefMaximumVelocity = owner.GetPublicProperty("Ax.DriveInputAtMaxVel?Online");
        }
        /// <summary>
        /// The index passed for each group must match the index later given to OnTestBegin, or that
        /// group's controls never count as active while jogging.
        /// </summary>
        internal void Assemble()
        {

            RunPropertyEnvelopes(m_WiringButtonJogForwards, m_WiringButtonJogReverse, m_WiringActualOutput, m_WiringSetpointOutput, m_WiringRampUpTime, m_WiringSpecifiedVelocity, 0);
            RunPropertyEnvelopes(m_VelocityButtonJogForwards, m_VelocityButtonJogReverse, m_VelocityActualOutput, m_VelocitySetpointOutput, m_VelocityRampUpTime, m_VelocitySpecifiedVelocity, 1);
            RunPropertyEnvelopes(m_HomingButtonJogForwards, m_HomingButtonJogReverse, m_HomingActualOutput, m_HomingSetpointOutput, m_HomingRampUpTime, m_HomingSpecifiedVelocity, 2);
            RunPropertyEnvelopes(m_DistanceButtonJogForwards, m_DistanceButtonJogReverse, m_DistanceActualOutput, m_DistanceSetpointOutput, m_DistanceRampUpTime, m_DistanceSpecifiedVelocity, 3);

            EnableHeaders();
        }

        /// <summary>
        /// Registers a property and attaches the shared enable rule; the dependency on test state
        /// makes the enable state recalculate whenever the state changes. Label, tooltip and unit
        /// are applied only when a label is given.
        /// </summary>
        private void PropertyEnvelope(ITfpProperty property, ushort whichTest, string toolTip = null, string helpID = null, string label = null, string unit = null)
        {
            owner.DoAddPublicProperty(property, false);

            property.CreateCalcDepTo(m_TestState).AddReason(TFPPs.Value, TFPPs.CalcDependency);

            property.EnableCalculator = () =>
            {
                // Enabled only while monitoring with a known state, then either in
                // WaitingForJogging (every test enabled) or in a jogging state with this test
                // active. For example, while jogging with m_WhichTest 1, the velocity group is
                // enabled and the wiring group is not.
                return (bool)owner.IsMonitoring && m_TestState.HasValue
                && (m_TestState.Value.Equals(CommissioningAssembly.TestState.WaitingForJogging)
                || (m_Jogging.Contains((CommissioningAssembly.TestState)m_TestState.Value) && m_WhichTest == whichTest));
            };
            // Header labels from EnableHeaders pass no label, so they get only registration and
            // the enable rule.
            if (label == null)
                return;

            property.DisplayName = label.ToMls(typeof(CommissioningBaseResources));
            property.ToolTip = MlsEnclose.CreateTooltip(toolTip, helpID, typeof(CommissioningBaseResources));
            if (unit == null)
                return;
            // The unit text is resolved each time the calculator runs rather than once here.
            property.DisplayUnitTextCalculator = () => unit.ToMls(typeof(CommissioningBaseResources));  
        }
        /// <summary>
        /// Like PropertyEnvelope, but the tooltip is always set and no label or unit is applied;
        /// the enable rule also checks the ramp-up time.
        /// </summary>
        private void ButtonPropertyEnvelope(ITfpProperty property, ushort whichTest, string toolTip, string helpID)
        {
            owner.DoAddPublicProperty(property, false);
            property.ToolTip = MlsEnclose.CreateTooltip(toolTip, helpID, typeof(CommissioningBaseResources));

            property.CreateCalcDepTo(m_TestState).AddReason(TFPPs.Value, TFPPs.CalcDependency);

            property.EnableCalculator = delegate
            {
                if ((bool)owner.IsMonitoring && m_TestState.HasValue)
                {
                    // While waiting, a button is enabled only if its test's ramp-up time has a
                    // value without error, so an invalid ramp-up time blocks jogging for that
                    // test.
                    if (m_TestState.Value.Equals(CommissioningAssembly.TestState.WaitingForJogging))
                    {
                        switch (whichTest)
                        {
                            case 0:
                                return m_WiringRampUpTime.HasValue && !m_WiringRampUpTime.HasError;
                            case 1:
                                return m_VelocityRampUpTime.HasValue && !m_VelocityRampUpTime.HasError;
                            case 2:
                                return m_HomingRampUpTime.HasValue && !m_HomingRampUpTime.HasError;
                            case 3:
                                return m_DistanceRampUpTime.HasValue && !m_DistanceRampUpTime.HasError;
                        }
                        // Any index outside 0 to 3 enables the button in the waiting state.
                        return true;
                    }
                    // In any other state, only the active test's buttons are enabled, and only in
                    // a jogging state.
                    return m_Jogging.Contains((CommissioningAssembly.TestState)m_TestState.Value) && m_WhichTest == whichTest;
                }
                return false;
            };
        }
        /// <summary>
        /// Attaches setpoint calculators to all four tests, using the same index scheme as
        /// Assemble.
        /// </summary>
        private void CalculateSetpointOutput()
        {
            CalculateSetpointOutputPerTest(m_WiringSetpointOutput, m_WiringSpecifiedVelocity, 0);
            CalculateSetpointOutputPerTest(m_VelocitySetpointOutput, m_VelocitySpecifiedVelocity, 1);
            CalculateSetpointOutputPerTest(m_HomingSetpointOutput, m_HomingSpecifiedVelocity, 2);
            CalculateSetpointOutputPerTest(m_DistanceSetpointOutput, m_DistanceSpecifiedVelocity, 3);
        }
        /// <summary>
        /// Computes one test's setpoint output from its specified velocity, the reference maximum
        /// velocity, the test state and the online drive polarity.
        /// </summary>
        private void CalculateSetpointOutputPerTest(ITfpProperty property, ITfpProperty dependency, ushort whichTest)
        {
            ITfpProperty polarityDrive;
            polarityDrive = owner.GetPublicProperty("Ax.PolarityDrive?Online");

            // Each of the four inputs triggers a recalculation of the value, but only while the
            // owner is monitoring.
            property.CreateCalcDepTo(dependency).AddReason(TFPPs.Value, TFPPs.Value).AddCondition(() => (bool)owner.IsMonitoring);
            property.CreateCalcDepTo(m_RefMaximumVelocity).AddReason(TFPPs.Value, TFPPs.Value).AddCondition(() => (bool)owner.IsMonitoring);
            property.CreateCalcDepTo(m_TestState).AddReason(TFPPs.Value, TFPPs.Value).AddCondition(() => (bool)owner.IsMonitoring);
            property.CreateCalcDepTo(polarityDrive).AddReason(TFPPs.Value, TFPPs.Value).AddCondition(() => (bool)owner.IsMonitoring);

            property.ValueCalculator = delegate
            {
                if ((bool)owner.IsMonitoring && m_RefMaximumVelocity.HasValue && dependency.HasValue && m_TestState.HasValue)
                {
                    if (m_TestState.Value.Equals(CommissioningAssembly.TestState.WaitingForJogging))
                    {
                        // Specified velocity is a percentage of the reference value: 50 with a
                        // reference of 3000 gives 50 * 3000 * 0.01 = 1500.
                        return (short)dependency.Value * (float)m_RefMaximumVelocity.Value * (0.01f);
                    }
                    else
                    {
                        // Only the active test adjusts its sign while jogging; other tests keep
                        // their previous value.
                        if (m_WhichTest == whichTest)
                        {
                            // Negates when the jog direction and drive polarity point opposite
                            // ways: backwards with polarity 1, or forwards with polarity -1. For
                            // example, 1500 becomes -1500.
                            if ((m_TestState.Value.Equals(CommissioningAssembly.TestState.JoggingBackwardsUp) && polarityDrive.Value.Equals((short)1))
                            || (m_TestState.Value.Equals(CommissioningAssembly.TestState.JoggingForwardsUp) && polarityDrive.Value.Equals((short)-1)))
                            {
                                return -1 * (float)property.ValueBeforeUpdate;
                            }
                        }
                    }
                }

                // When not monitoring, when an input has no value, or when no sign change applies,
                // the previous value is kept unchanged.
                return (float)property.ValueBeforeUpdate;
            };
        }

        /// <summary>
        /// Wires one test's six properties; the same method runs once per test with that test's
        /// index.
        /// </summary>
        internal void RunPropertyEnvelopes(ITfpProperty buttonJogForwards
            , ITfpProperty buttonJogReverse
            , ITfpProperty actualOutput
            , ITfpProperty setpointOutput
            , ITfpProperty rampUpTime
            , ITfpProperty specifiedVelocity
            , ushort whichTest)
        {
            // Buttons depend on ramp-up time, so their enable state reruns when the ramp-up value
            // or its error state changes. This only happens while monitoring.
            buttonJogForwards.CreateCalcDepTo(rampUpTime).AddReason(TFPPs.BlockedInput, TFPPs.CalcDependency).AddCondition(() => (bool)owner.IsMonitoring);
            buttonJogReverse.CreateCalcDepTo(rampUpTime).AddReason(TFPPs.BlockedInput, TFPPs.CalcDependency).AddCondition(() => (bool)owner.IsMonitoring);
            
            ButtonPropertyEnvelope(buttonJogForwards, whichTest, "buttonJogForwardsToolTip", "buttonJogForwardsHelpID");
            ButtonPropertyEnvelope(buttonJogReverse, whichTest, "buttonJogReverseToolTip", "buttonJogReverseHelpID");

            PropertyEnvelope(actualOutput, whichTest, "textBoxActualOutputToolTip", "textBoxActualOutputHelpID", "labelActualOutputText", "labelActualOutputUnitText");
            PropertyEnvelope(specifiedVelocity, whichTest, "numericUpDownPresetVelocityToolTip", "numericUpDownPresetVelocityHelpID", "labelPresetVelocityText");
            PropertyEnvelope(setpointOutput, whichTest, "textBoxSetpointOutputToolTip", "textBoxSetpointOutputHelpID", "labelSetpointOutputText", "labelSetpointOutputUnitText");
            PropertyEnvelope(rampUpTime, whichTest, "textBoxRampUpTimeToolTip", "textBoxRampUpTimeHelpID", "labelRampUpTimeText", "labelRampUpTimeUnitText");

            // Ramp-up time's read-only state follows the test state.
            rampUpTime.CreateCalcDepTo(m_TestState).AddReason(TFPPs.Value, TFPPs.Enabled);

            // Ramp-up time is locked while any jogging state is active, so it cannot change
            // mid-jog.
            rampUpTime.ReadOnlyCalculator =
                    delegate
                    {
                        return (bool)owner.IsMonitoring && m_TestState.HasValue && m_Jogging.Contains((CommissioningAssembly.TestState)m_TestState.Value);
                    };
            // Specified velocity locks together with ramp-up time: it is read-only exactly when
            // ramp-up time has a value and is read-only.
            specifiedVelocity.CreateCalcDepTo(rampUpTime).AddReason(TFPPs.Enabled, TFPPs.Enabled);
            specifiedVelocity.ReadOnlyCalculator =
                    delegate
                    {
                        return rampUpTime.HasValue && rampUpTime.ReadOnly;
                    };

            // Both outputs are display-only: always read-only, whatever the state.
            actualOutput.ReadOnlyCalculator = delegate { return true; };
            setpointOutput.ReadOnlyCalculator = delegate { return true; };



            // Limits come from constant properties for 2000 and 200000; the default ramp-up time
            // of 2000 sits on the lower limit.
            rampUpTime.SetLimits(owner.GetPublicProperty("C 2000"), owner.GetPublicProperty("C 200000"), false, false);

            // Attaches setpoint calculators for all four tests, not only the test passed to this
            // call.
            CalculateSetpointOutput();

            // Custom facade factories make both jog buttons appear as push buttons.
            buttonJogForwards.AddService(typeof(ICustomFacadeFactory), new CustomFacadeFactory<PushButtonFacade<Button>>());
            buttonJogReverse.AddService(typeof(ICustomFacadeFactory), new CustomFacadeFactory<PushButtonFacade<Button>>());

        }
        /// <summary>
        /// Creates the info text labels as properties whose value is the localized text. Each is
        /// registered with the shared enable rule for its test, so a header is enabled under the
        /// same conditions as that test's controls. The distance test gets two labels.
        /// </summary>
        private void EnableHeaders()
        {
            VolatileProperty<MultiLanguageString> enableWiring = new VolatileProperty<MultiLanguageString>("LabelWiringTestInfo", owner, "labelWiringTestInfoText".ToMls(typeof(CommissioningBaseResources)), Derivation.Input);
            VolatileProperty<MultiLanguageString> enableVelocity = new VolatileProperty<MultiLanguageString>("LabelVelocityTestInfo", owner, "labelVelocityTestInfoText".ToMls(typeof(CommissioningBaseResources)), Derivation.Input);
            VolatileProperty<MultiLanguageString> enableHoming = new VolatileProperty<MultiLanguageString>("LabelHomingTestInfo", owner, "labelReferenceAxisTestInfoText".ToMls(typeof(CommissioningBaseResources)), Derivation.Input);
            VolatileProperty<MultiLanguageString> enableDistance = new VolatileProperty<MultiLanguageString>("LabelDistanceTestInfo", owner, "labelDistanceTestInfo1Text".ToMls(typeof(CommissioningBaseResources)), Derivation.Input);

            VolatileProperty<MultiLanguageString> LabelDefineStartInput = new VolatileProperty<MultiLanguageString>("LabelDefineStartInput", owner, "labelDefineStartPositionText".ToMls(typeof(DistanceTestBeginResources)), Derivation.Input);
            PropertyEnvelope(enableWiring, 0);
            PropertyEnvelope(enableVelocity, 1);
            PropertyEnvelope(enableHoming, 2);
            PropertyEnvelope(enableDistance, 3);

            PropertyEnvelope(LabelDefineStartInput, 3);
        }

        /// <summary>
        /// Stores the active test index that every enable and setpoint calculator compares against.
        /// There is no range check, and the value stays until the next call.
        /// </summary>
        internal void OnTestBegin(ushort whichTest)
        {
            m_WhichTest = whichTest;
        }

    }
}
