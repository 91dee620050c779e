/*
 * Builds the commissioning result areas for four axis tests as reactive properties on the owner
 * domain object. Test index 0 is wiring, 1 velocity, 2 homing and 3 distance. The constructor
 * creates and registers the per-test performed-state flags and the control-panel title, status
 * label and status icon for each test. Assemble then wires dependencies, enable, read-only and
 * value calculators among these properties. The caller reports the running test through
 * OnTestBegin and the jog measurement through OnTestEnd, and most calculators act only while the
 * owner is monitoring, that index matches and the jog counter is positive. Derived values such as
 * a new maximum velocity, distance per encoder revolution, reference offsets and inverted
 * polarities reach configuration properties only through these calculators.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.CommonServices;
using Siemens.Welrator.Tech.Framework;
using Siemens.Welrator.Tech.Framework.Property;
using Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources;
using Siemens.Welrator.Tech.EasyMotionControl.DomainLogic.Tools;
using TypeClass = Siemens.Welrator.Lang.API.TypeSystem.TypeClass;
using ImageResource = Siemens.Automation.Basics.ImageResource;
using FeedbackService = Siemens.Welrator.Tech.EasyMotionControl.DomainLogic.Tools.FeedbackService;
using ConfirmationResult = Siemens.Automation.CommonServices.ConfirmationResult;

namespace Siemens.Welrator.Tech.EasyMotionControl.DomainLogic.Commissioning
{
    /// <summary>
    /// A class representing TestResultAreas for commissioning.
    /// </summary>
    internal class TestResultAreas
    {
        #region Declarations

        /// <summary>
        /// Enum definition for Test Performed State
        /// </summary>
        public enum TestPerformedFlag
        {
            /// <summary>
            /// The test is performed.
            /// </summary>
            Completed = 0,
            /// <summary>
            /// The test is performed and the settings have been adjusted.
            /// </summary>
            AdjustAndCompleted = 1,
            /// <summary>
            /// Possible test but not performed.
            /// </summary>
            TryButNotPerformed = 2,
            /// <summary>
            /// Test not performed.
            /// </summary>
            NotPerformed = 3,
            /// <summary>
            /// Test state reset.
            /// </summary>
            Reset = 4
        }

        /// <summary>
        /// Localized status texts shared by the control-panel label calculators; m_NotPerformed
        /// serves both the not-performed and the reset case, and m_NotRelevant is used only by the
        /// homing row when the encoder type is false.
        /// </summary>
        private readonly MultiLanguageString m_Completed = MlsEnclose.ToMls("StringIDTestCompleted", typeof (ControlPanelResources));
        private readonly MultiLanguageString m_NotPerformed = MlsEnclose.ToMls("StringIDTestNotPerformed", typeof (ControlPanelResources));
        private readonly MultiLanguageString m_Referenced = MlsEnclose.ToMls("StringIDReferenced", typeof (ControlPanelResources));
        private readonly MultiLanguageString m_NotReferenced = MlsEnclose.ToMls("StringIDNotReferenced", typeof (ControlPanelResources));
        private readonly MultiLanguageString m_NotRelevant = MlsEnclose.ToMls("StringIDNotRelevant", typeof (ControlPanelResources));

        /// <summary>
        /// Lower and upper input limits for the distance-test start and end positions, applied with
        /// SetLimits; they are created in the constructor with the values ±16777210.
        /// </summary>
        private ToConstantProperty<float> m_ConstValueMaxPosition;
        private ToConstantProperty<float> m_ConstValueMinPosition;

        /// <summary>
        /// Domain object that owns and registers every property built here; its IsMonitoring value
        /// gates almost all dependency conditions and calculators.
        /// </summary>
        private readonly EmcDomainClass owner;
	    /// <summary>
	    /// Measurement of the last jog, replaced whole in OnTestEnd; calculators read it at
	    /// recalculation time, and its s_Counter being above zero is the common test for "a jog has
	    /// actually happened".
	    /// </summary>
	    private JogTimer.JogEndedInfo m_JogEndedInfo;
        /// <summary>
        /// Test states that count as jogging; used to mark a running test as NotPerformed and to
        /// enable the start position or make it read-only during the distance test.
        /// </summary>
        private readonly List<CommissioningAssembly.TestState> m_Jogging = CommissioningAssembly.GetJoggingState;
        
        /// <summary>
        /// Public properties looked up by name on the owner: the commissioning test state, manual
        /// mode, the jog-ended signal (whose change drives result enabling), both polarities and
        /// the encoder type.
        /// </summary>
        private ITfpProperty m_TestState;
        private ITfpProperty m_ManualMode;
        private ITfpProperty m_JogEnded;
        private ITfpProperty m_PolarityEncoder;
        private ITfpProperty m_PolarityDrive;
        /// <summary>
        /// Assigned only in CPPropertyEnvelope when the homing row is built; the velocity and
        /// distance calculators read it, so UpdateControlPanelTestState has to run before they are
        /// set up in Assemble.
        /// </summary>
        private ITfpProperty m_EncoderType;
        
        /// <summary>
        /// Per-test result flags, all starting at Reset; each is recalculated by
        /// TestPerformedCalculationsPropertyEnvelope and read by the control panel and the
        /// result-area enable calculators.
        /// </summary>
        private VolatileProperty<TestPerformedFlag> m_WiringTestPerformedState;
        private VolatileProperty<TestPerformedFlag> m_VelocityTestPerformedState;
        private VolatileProperty<TestPerformedFlag> m_HomingTestPerformedState;
        private VolatileProperty<TestPerformedFlag> m_DistanceTestPerformedState;

        /// <summary>
        /// Wiring-test answer; GetCurrentTestStatus reads its value to pick which dialog to show
        /// and which flag to return.
        /// </summary>
        private VolatileProperty<bool> m_RadioButtonWiringTestResults;
        private VolatileProperty<MultiLanguageString> m_TitlelabelWiringTest;
        private VolatileProperty<MultiLanguageString> m_TitlelabelVelocityTest;
        private VolatileProperty<MultiLanguageString> m_TitlelabelHomingTest;
        private VolatileProperty<MultiLanguageString> m_TitlelabelDistanceTest;

        private VolatileProperty<MultiLanguageString> m_LabelWiringTestStatus;
        private VolatileProperty<Bitmap> m_GraphicsWiringTestStatus;

        private VolatileProperty<MultiLanguageString> m_LabelVelocityTestStatus;
        private VolatileProperty<Bitmap> m_GraphicsVelocityTestStatus;

        private VolatileProperty<MultiLanguageString> m_LabelHomingTestStatus;
        private VolatileProperty<Bitmap> m_GraphicsHomingTestStatus;

        private VolatileProperty<MultiLanguageString> m_LabelDistanceTestStatus;
        private VolatileProperty<Bitmap> m_GraphicsDistanceTestStatus;
        
        /// <summary>
        /// Distance-test inputs and derived values; the start and end positions default to negative
        /// infinity and show as empty in the GUI until the user enters a value.
        /// </summary>
        private VolatileProperty<float> m_DistanceTestStartPosition;
        private VolatileProperty<float> m_DistanceTestEndPosition;
        private VolatileProperty<float> m_DeterminedDistance;
        /// <summary>
        /// Read-only view of the displacement per revolution; ApplyButtonLogic copies the
        /// determined distance into it, and the velocity calculation reads its value.
        /// </summary>
        private ToConfigurationProperty<float> m_ConfiguredDistance;
        private ToConfigurationProperty<float> m_ReferencePosition;
        /// <summary>
        /// Created in CalculateNewVelocity, which must run before EnableVelocityTestResult and
        /// ApplyButtonLogic use it.
        /// </summary>
        private VolatileProperty<float> m_NewVelocity;

        private Image m_IconYes;
        private Image m_IconNo;
        private Image m_GrayIconNo;
        private Image m_IconNotRelevant;
        private Image m_IconNotRelevantGray;

        /// <summary>
        /// Index of the running test, set by OnTestBegin; it starts at 0, so conditions for the
        /// wiring test already match before any test has begun.
        /// </summary>
        private ushort m_WhichTest;
        /// <summary>
        /// Set in OnTestEnd when a velocity measurement is invalid; it keeps the configured
        /// velocity disabled and hides the computed velocity.
        /// </summary>
        private bool m_ErrorFlag;
        
        #endregion

        /// <summary>
        /// Constructor of the TestResultAreas class.
        /// </summary>
        /// <param name="owner"></param>
        internal TestResultAreas(EmcDomainClass owner)
        {
            // Constant float properties used as input limits for the start and end positions.
            m_ConstValueMaxPosition = new ToConstantProperty<float>("C 16777210", owner, 16777210.0F, TypeClass.Real);
            m_ConstValueMinPosition = new ToConstantProperty<float>("C -16777210", owner, -16777210.0F, TypeClass.Real);
            this.owner = owner;
            // Chained assignment: m_WhichTest becomes 0, and that value is also stored in the jog
            // counter, so "counter > 0" conditions stay false until OnTestEnd supplies a
            // measurement.
            m_JogEndedInfo.s_Counter = m_WhichTest = 0;
            m_ErrorFlag = false;
            // These names must exist on the owner; the fetched properties act as triggers for many
            // dependencies below.
            m_TestState = owner.GetPublicProperty("Vol.Test.State");
            m_ManualMode = owner.GetPublicProperty("Vol.Manual.Mode");
            m_JogEnded = owner.GetPublicProperty("Vol.Jog.Ended");

            // Starts false, so a wiring result confirmed before the user picks an answer follows
            // the "no" branch in GetCurrentTestStatus.
            m_RadioButtonWiringTestResults = new VolatileProperty<bool>("WiringTestResult", owner, false, Derivation.Normal);

            #region Test Performed System State Logic

            // All four flags start at Reset, which the control-panel label enable treats as
            // "nothing to show".
            m_WiringTestPerformedState = new VolatileProperty<TestPerformedFlag>("Vol.Wiring.Test.Completed.Flag", owner, TestPerformedFlag.Reset, Derivation.Normal);
            m_VelocityTestPerformedState = new VolatileProperty<TestPerformedFlag>("Vol.Velocity.Test.Completed.Flag", owner, TestPerformedFlag.Reset, Derivation.Normal);
            m_HomingTestPerformedState = new VolatileProperty<TestPerformedFlag>("Vol.Homing.Test.Completed.Flag", owner, TestPerformedFlag.Reset, Derivation.Normal);
            m_DistanceTestPerformedState = new VolatileProperty<TestPerformedFlag>("Vol.Distance.Test.Completed.Flag", owner, TestPerformedFlag.Reset, Derivation.Normal);

            // Registered on the owner with the second argument false, which other calls in this
            // class name includeInCompileList.
            owner.DoAddPublicProperty(m_WiringTestPerformedState, false);
            owner.DoAddPublicProperty(m_VelocityTestPerformedState, false);
            owner.DoAddPublicProperty(m_HomingTestPerformedState, false);
            owner.DoAddPublicProperty(m_DistanceTestPerformedState, false);

            #endregion
            // Configuration polarities that ChangePolarityIfWrongDirection inverts; the encoder
            // polarity also sets the sign of the encoder differences in the velocity and distance
            // calculations.
            m_PolarityEncoder = owner.GetPublicProperty("Ax.PolarityEncoder?Configuration");
            m_PolarityDrive = owner.GetPublicProperty("Ax.PolarityDrive?Configuration");

            // Control Panel Area
            m_TitlelabelWiringTest = new VolatileProperty<MultiLanguageString>("LabelWiringTest", owner, MlsEnclose.ToMls("labelWiringTestText", typeof (ControlPanelResources)));
            // Status label and icon for the wiring row get no initial value; CPPropertyEnvelope
            // gives them value calculators later.
            m_LabelWiringTestStatus = new VolatileProperty<MultiLanguageString>("LabelWiringStatus", owner);
            m_GraphicsWiringTestStatus = new VolatileProperty<Bitmap>("GraphicsContainerWiringTest", owner);

            m_TitlelabelVelocityTest = new VolatileProperty<MultiLanguageString>("LabelVelocityTest", owner, MlsEnclose.ToMls("labelVelocityTestText", typeof (ControlPanelResources)));
            m_LabelVelocityTestStatus = new VolatileProperty<MultiLanguageString>("LabelVelocityStatus", owner);
            m_GraphicsVelocityTestStatus = new VolatileProperty<Bitmap>("GraphicsContainerVelocityTest", owner);

            m_TitlelabelHomingTest = new VolatileProperty<MultiLanguageString>("LabelReferenceAxis", owner, MlsEnclose.ToMls("labelReferenceAxisText", typeof (ControlPanelResources)));
            // Unlike the other status labels, the homing label starts with the "not referenced"
            // text.
            m_LabelHomingTestStatus = new VolatileProperty<MultiLanguageString>("LabelReferenceStatus", owner, m_NotReferenced);
            m_GraphicsHomingTestStatus = new VolatileProperty<Bitmap>("GraphicsContainerReferenceAxis", owner);

            m_TitlelabelDistanceTest = new VolatileProperty<MultiLanguageString>("LabelDistanceTest", owner, MlsEnclose.ToMls("labelDistanceTestText", typeof (ControlPanelResources)));
            m_LabelDistanceTestStatus = new VolatileProperty<MultiLanguageString>("LabelDistanceStatus", owner);
            m_GraphicsDistanceTestStatus = new VolatileProperty<Bitmap>("GraphicsContainerDistanceTest", owner);

            // Default 0 is what the value calculator falls back to, and the GUI calculator hides
            // any value whose magnitude is at most 1e-8, so the default shows as an empty field.
            m_DeterminedDistance = new VolatileProperty<float>("Vol.Determined.Value", owner, 0);
            // Built from a read-only name and the underlying configuration name.
            m_ConfiguredDistance = new ToConfigurationProperty<float>("Ax.DisplacementPerRev.ReadOnly", "Ax.DisplacementPerRev", owner);
            
            // Registers the title, status label and icon of all four control-panel rows so the
            // control panel can bind them.
            owner.DoAddPublicProperty(m_TitlelabelWiringTest, false);
            owner.DoAddPublicProperty(m_LabelWiringTestStatus, false);
            owner.DoAddPublicProperty(m_GraphicsWiringTestStatus, false);

            owner.DoAddPublicProperty(m_TitlelabelVelocityTest, false);
            owner.DoAddPublicProperty(m_LabelVelocityTestStatus, false);
            owner.DoAddPublicProperty(m_GraphicsVelocityTestStatus, false);

            owner.DoAddPublicProperty(m_TitlelabelHomingTest, false);
            owner.DoAddPublicProperty(m_LabelHomingTestStatus, false);
            owner.DoAddPublicProperty(m_GraphicsHomingTestStatus, false);

            owner.DoAddPublicProperty(m_TitlelabelDistanceTest, false);
            owner.DoAddPublicProperty(m_LabelDistanceTestStatus, false);
            owner.DoAddPublicProperty(m_GraphicsDistanceTestStatus, false);
        }


        /// <summary>
        /// Assembles the TestResultAreas for commissioning
        /// </summary>
        internal void Assemble()
        {
            // Carries the test index into the envelopes below: 0 for the wiring block, then
            // reassigned to 2 for homing; the velocity and distance blocks pass 1 and 3 directly.
            ushort hardcodedZero = 0;

            // Wiring Test
            VolatileProperty<MultiLanguageString> labelTestResults = new VolatileProperty<MultiLanguageString>("LabelWiringTestResults", owner, MlsEnclose.ToMls("labelWiringTestResultsText", typeof(WiringTestResources)), Derivation.Normal);
            // Result labels shown only while the wiring radio button is enabled, through the same
            // enable rule.
            VolatileProperty<MultiLanguageString> labelDirectionRequest = new VolatileProperty<MultiLanguageString>("LabelWiringTestDirectionRequest", owner, MlsEnclose.ToMls("labelWiringTestDirectionRequestText", typeof(WiringTestResources)), Derivation.Normal);
            m_RadioButtonWiringTestResults.ToolTip = MlsEnclose.CreateTooltip("rbYesToolTip", "rbYesHelpID", typeof(WiringTestResources));

            // The wiring answer is enabled right after a wiring jog ends, or while the wiring flag
            // is TryButNotPerformed, so the user can answer again after declining the adjustment.
            BasicEnableResultPropertyEnvelope(m_RadioButtonWiringTestResults, m_WiringTestPerformedState, TestPerformedFlag.TryButNotPerformed, hardcodedZero);
            // A change of the wiring answer by the user recalculates the wiring flag, which may
            // show the confirmation dialogs in GetCurrentTestStatus.
            TestPerformedCalculationsPropertyEnvelope(m_WiringTestPerformedState, m_RadioButtonWiringTestResults, hardcodedZero);

            BasicEnableResultPropertyEnvelope(labelTestResults, m_WiringTestPerformedState, TestPerformedFlag.TryButNotPerformed, hardcodedZero);
            BasicEnableResultPropertyEnvelope(labelDirectionRequest, m_WiringTestPerformedState, TestPerformedFlag.TryButNotPerformed, hardcodedZero);

            // Both polarities flip when the wiring flag becomes AdjustAndCompleted.
            ChangePolarityIfWrongDirection(m_PolarityEncoder);
            ChangePolarityIfWrongDirection(m_PolarityDrive);

            // Must stay before the velocity and distance blocks, because it loads the icons and
            // assigns m_EncoderType, which their calculators depend on.
            UpdateControlPanelTestState();

        #region Velocity Logic

            // The velocity configuration gets overwritten by the computed velocity when the apply
            // control changes.
            ToConfigurationProperty<float> velocity = new ToConfigurationProperty<float>("Ax.MaxVelocity.ReadOnly.Commissioning", "Ax.MaxVelocity", owner);
            VolatileProperty<bool> applyVelocity = new VolatileProperty<bool>("Button.CheckIn", owner, false, Derivation.Normal);

            // All the necessary properties of the group box
            CalculateNewVelocity(velocity);
            // CalculateNewVelocity has to come first because it creates m_NewVelocity, which this
            // call and ApplyButtonLogic take as their dependency.
            EnableVelocityTestResult(applyVelocity);

            ApplyButtonLogic(velocity, applyVelocity, m_NewVelocity);
            // Index 1: the velocity flag is recalculated from the velocity apply control.
            TestPerformedCalculationsPropertyEnvelope(m_VelocityTestPerformedState, applyVelocity, 1);

        #endregion

        #region Reference Axis Logic

            hardcodedZero = 2;

            // Homing
            m_ReferencePosition = new ToConfigurationProperty<float>("Ax.RefPoint", owner);

            VolatileProperty<MultiLanguageString> labelResultReferencePosition = new VolatileProperty<MultiLanguageString>( "LabelResultReferencePosition", owner, MlsEnclose.ToMls( "labelReferenceresultsText", typeof(ReferenceAxisResources)), Derivation.Normal);
            // Reference-position input and label are enabled right after a homing jog, or when the
            // homing flag is Completed (not TryButNotPerformed as for wiring).
            BasicEnableResultPropertyEnvelope(m_ReferencePosition, m_HomingTestPerformedState, TestPerformedFlag.Completed, hardcodedZero);
            BasicEnableResultPropertyEnvelope(labelResultReferencePosition, m_HomingTestPerformedState, TestPerformedFlag.Completed, hardcodedZero);

            m_ReferencePosition.DisplayName = MlsEnclose.ToMls("labelReferencePositionText", typeof(ReferenceAxisResources));
            
            m_ReferencePosition.ToolTip = MlsEnclose.CreateTooltip("textBoxReferencePosToolTip", "textBoxReferencePosHelpID", typeof(ReferenceAxisResources));
            // An entry of the reference position by the user sets the homing flag; for index 2,
            // GetCurrentTestStatus shows no dialog and returns Completed.
            TestPerformedCalculationsPropertyEnvelope(m_HomingTestPerformedState, m_ReferencePosition, hardcodedZero);
            LengthUnitDependantPropertyEnvelope(m_ReferencePosition);

        #endregion

            // Hooks the offset and nominal-position configuration to the reference position set
            // just above.
            DatabaseChanges();

        #region Distance Start/End Logic

            // Start and end positions must exist before the group-box logic and the distance
            // calculation create dependencies on them.
            m_DistanceTestStartPosition = new VolatileProperty<float>("DistanceTestStartPosition", owner, float.NegativeInfinity);
            m_DistanceTestEndPosition = new VolatileProperty<float>("DistanceTestEndPosition", owner, float.NegativeInfinity);
            VolatileProperty<bool> applyDistance = new VolatileProperty<bool>("Button.Apply", owner, false, Derivation.Normal);

            StartPositionPropertyLogic();
            EndPositionPropertyLogic();

            // Displacement per encoder revolution
            CalculateAxisDistancePerEncoderRevolution();
            // The determined distance is registered and given its enable calculator in
            // CalculateAxisDistancePerEncoderRevolution; the apply button's enable is read from it
            // here.
            EnableDistanceTestResult(applyDistance); // needs to happen AFTER CalculateAxisDistancePerEncoderRevolution
            // The apply control copies the determined distance into the
            // displacement-per-revolution configuration.
            ApplyButtonLogic(m_ConfiguredDistance, applyDistance, m_DeterminedDistance);
            // Index 3: the distance flag is recalculated from the distance apply control.
            TestPerformedCalculationsPropertyEnvelope(m_DistanceTestPerformedState, applyDistance, 3);

            #endregion
        }

        /// <summary>
        /// Envelope for enabling the test result properties of the velocity test.
        /// </summary>
        /// <param name="applyButton">
        /// Dependancy and enable condition for all result properties.
        /// </param>
        private void EnableVelocityTestResult(ITfpProperty applyButton)
        {
            // Enable chains from the computed velocity: the velocity result's enable decides the
            // apply button's, and the apply button's decides the three labels', so the group
            // follows the configured velocity's enable rule.
            VolatileProperty<MultiLanguageString> lResultMaxVelocity = new VolatileProperty<MultiLanguageString>("LabelVelocityTestResults", owner, MlsEnclose.ToMls("labelVelocityTestResultsText", typeof(VelocityTestResources)), Derivation.Normal);
            VolatileProperty<MultiLanguageString> lAxisVelocityParameter = new VolatileProperty<MultiLanguageString>("LabelAxisVelParam", owner, MlsEnclose.ToMls("labelAxisVelParamText", typeof(VelocityTestResources)), Derivation.Normal);
            VolatileProperty<MultiLanguageString> lAcceptParameter = new VolatileProperty<MultiLanguageString>("LabelAcceptParam", owner, MlsEnclose.ToMls("labelAcceptParamText", typeof(VelocityTestResources)), Derivation.Normal);
            
            // Apply button becomes usable only when the computed velocity is enabled.
            EnablePropertyEnvelope(applyButton, m_NewVelocity);
            EnablePropertyEnvelope(lAxisVelocityParameter, applyButton);
            EnablePropertyEnvelope(lResultMaxVelocity, applyButton);
            EnablePropertyEnvelope(lAcceptParameter, applyButton);
        }

        /// <summary>
        /// Envelope for enabling the test result properties of the distance test.
        /// </summary>
        /// <param name="applyButton">
        /// Dependancy and enable condition for all result properties.
        /// </param>
        private void EnableDistanceTestResult(ITfpProperty applyButton)
        {
            // Same enable chain as for velocity, rooted in the determined distance.
            VolatileProperty<MultiLanguageString> lApplyValue = new VolatileProperty<MultiLanguageString>("ApplyDeterminedValue", owner, MlsEnclose.ToMls("labelCalculationRsultInfo1Text", typeof(DistanceTestEndResources)), Derivation.Normal);
            VolatileProperty<MultiLanguageString> lAxisDistancePerEncoderRev = new VolatileProperty<MultiLanguageString>("AxisDistancePerEncoderRev", owner, MlsEnclose.ToMls("labelAxisDistanceperEncoderRevText", typeof(DistanceTestEndResources)), Derivation.Normal);
            VolatileProperty<MultiLanguageString> lDistanceTestResult = new VolatileProperty<MultiLanguageString>("LabelDistanceTestResult", owner, MlsEnclose.ToMls("labelDistanceTestResultText", typeof(DistanceTestEndResources)), Derivation.Normal);

            EnablePropertyEnvelope(applyButton, m_DeterminedDistance);
            EnablePropertyEnvelope(lApplyValue, applyButton);
            EnablePropertyEnvelope(lAxisDistancePerEncoderRev, applyButton);
            EnablePropertyEnvelope(lDistanceTestResult, applyButton);
        }

        /// <summary>
        /// Makes configuredProperty take its value from dependency when the apply control changes.
        /// The first dependency fires on any apply change while monitoring; the second fires on
        /// dependency changes only after a jog, with apply as initiator, during the velocity or
        /// distance test. The calculator keeps the current value when not monitoring or when apply
        /// has no value, and otherwise returns the dependency's ValueBeforeUpdate. ForceUsage is
        /// set on the target.
        /// </summary>
        private void ApplyButtonLogic(ITfpProperty configuredProperty, ITfpProperty applyButton, ITfpProperty dependency)
        {
            configuredProperty.CreateCalcDepTo(applyButton)
                .AddReason(TFPPs.Value, TFPPs.Value)
                .AddCondition(() => (bool)owner.IsMonitoring);

            configuredProperty.CreateCalcDepTo(dependency)
                .AddReason(TFPPs.Value, TFPPs.Value)
                .AddCondition(() => (bool)owner.IsMonitoring && m_JogEndedInfo.s_Counter > 0 && applyButton.IsChangeInitiator && (m_WhichTest == 1 || m_WhichTest == 3)); 

            configuredProperty.ValueCalculator = delegate
                {
                    // KeepCurrentValue leaves the configuration untouched instead of overwriting
                    // it with a default.
                    if (!(bool)owner.IsMonitoring || !applyButton.HasValue)
                    {
                        return new KeepCurrentValue();
                    }
                    return dependency.ValueBeforeUpdate;
                };
            configuredProperty.ForceUsage = true;
        }

        /// <summary>
        /// Changes the database depending on the performed test.
        /// </summary>
        private void DatabaseChanges()
        {
            // Offset and position configuration properties that react to a new reference position
            // during the homing test.
            ToConfigurationProperty<float> nInternalPosOffset = new ToConfigurationProperty<float>("Ax.InternalPosOffset", owner);
            ToConfigurationProperty<float> nSwInternalPosOffset = new ToConfigurationProperty<float>("Ax.InternalNomPosition", owner);
            ToConfigurationProperty<float> nLastKnownSetPosition = new ToConfigurationProperty<float>("Ax.LastNomPosition", owner);
            ToConfigurationProperty<short> lagleIstwertDI = new ToConfigurationProperty<short>("Ax.LageIstwert_DI", owner);
            ToConfigurationProperty<short> nPositionOffset = new ToConfigurationProperty<short>("Ax.PositionOffset", owner);

            owner.DoAddPublicProperty(nInternalPosOffset, includeInCompileList: false);
            // Fires only while monitoring, in the homing test, after a jog has been reported.
            nInternalPosOffset.CreateCalcDepTo(m_ReferencePosition)
                .AddReason(TFPPs.Value, TFPPs.Value)
                .AddCondition(() => (bool)owner.IsMonitoring && m_WhichTest == 2 && m_JogEndedInfo.s_Counter > 0);
            // The internal offset takes the reference position only when the user changed that
            // value; any other trigger keeps the current offset.
            nInternalPosOffset.ValueCalculator = delegate
                {
                    if (!m_ReferencePosition.HasValue || !m_ReferencePosition.IsChangeInitiator)
                    {
                        return new KeepCurrentValue();
                    }
                    return m_ReferencePosition.Value;
                };

            // Internal nominal position and last nominal position are set to 0 whenever the homing
            // reference position triggers them.
            ReferencePointConsequencePropertyEnvelope<float>(nSwInternalPosOffset, 0);
            ReferencePointConsequencePropertyEnvelope<float>(nLastKnownSetPosition, 0);
            // The int last encoder value is the calculator result for short configuration
            // properties; it is read at recalculation.
            ReferencePointConsequencePropertyEnvelope<int>(lagleIstwertDI, m_JogEndedInfo.s_LastEncoderValue);
            // Replaces the calculator that the envelope just installed: the envelope's value
            // argument is captured when Assemble runs, before any jog, whereas this delegate reads
            // the latest jog measurement each time.
            lagleIstwertDI.ValueCalculator = delegate { return m_JogEndedInfo.s_LastEncoderValue; };
            ReferencePointConsequencePropertyEnvelope<int>(nPositionOffset, m_JogEndedInfo.s_LastEncoderValue);
            // Same replacement for the position offset, so both values equal the last encoder
            // value of the most recent jog.
            nPositionOffset.ValueCalculator = delegate { return m_JogEndedInfo.s_LastEncoderValue; };
        }

        /// <summary>
        /// Envelope providing the given default value if the reference position changes.
        /// </summary>
        /// <typeparam name="T">The type of the material property to be calculated.</typeparam>
        /// <param name="property">The material property.</param>
        /// <param name="value">The default value.</param>
        private void ReferencePointConsequencePropertyEnvelope<T>(ITfpProperty property, T value)
        {
            // Registers the property and recalculates it from the reference position only during
            // the homing test after a jog, returning the fixed value captured at call time, such
            // as 0 for the nominal positions.
            owner.DoAddPublicProperty(property, includeInCompileList: false);
            property.CreateCalcDepTo(m_ReferencePosition)
                .AddReason(TFPPs.Value, TFPPs.Value)
                .AddCondition(() => (bool)owner.IsMonitoring && m_WhichTest == 2 && m_JogEndedInfo.s_Counter > 0);
            property.ValueCalculator = delegate { return value; };
        }

        /// <summary>
        /// Envelope providing basic properties for each test results. Provides ReadOnly, Enable and IsUsable settings.
        /// </summary>
        /// <param name="property">The material property to be extended.</param>
        /// <param name="testPerformedState">The test performed state of the given test.</param>
        /// <param name="enableFlag">The performed state that has to be set for the result property GUI element to be visible.</param>
        /// <param name="whichTest">Commissioning.cs uses this to remember the current state.</param>
        private void BasicEnableResultPropertyEnvelope(ITfpProperty property, ITfpProperty testPerformedState, TestPerformedFlag enableFlag, ushort whichTest)
        {
            // Enables a result element while monitoring and either right after a jog (jog-ended is
            // the change initiator and the counter is positive) or while the test flag equals
            // enableFlag. Both dependencies fire only when m_WhichTest equals whichTest; the
            // jog-ended one also requires monitoring. Example: for wiring, a finished jog enables
            // the answer, and a later TryButNotPerformed keeps it enabled.
            owner.DoAddPublicProperty(property, includeInCompileList: false);
            property.CreateCalcDepTo(m_JogEnded)
                .AddReason(TFPPs.Value, TFPPs.RouteEnable)
                .AddCondition(() => (bool)owner.IsMonitoring && m_WhichTest == whichTest);
            property.CreateCalcDepTo(testPerformedState)
                .AddReason(TFPPs.Value, TFPPs.RouteEnable)
                .AddCondition(() => m_WhichTest == whichTest);
            property.EnableCalculator = () => (bool) owner.IsMonitoring && ((m_JogEnded.HasValue && m_JogEnded.IsChangeInitiator && m_JogEndedInfo.s_Counter > 0) 
                                             || (testPerformedState.HasValue && testPerformedState.Value.Equals(enableFlag)));
        }

        /// <summary>
        /// Determines if given test is performed and how or if it was performed just now by looking at m_TestState.
        /// </summary>
        /// <param name="testPerformedState">Refers to m_*TestPerformedState.</param>
        /// <param name="dependency">Used for RouteEnable</param>
        /// <param name="whichTest">Determines, which test state in m_TestState should be observed.</param>
        private void TestPerformedCalculationsPropertyEnvelope(ITfpProperty testPerformedState, ITfpProperty dependency, ushort whichTest)
        {
            // Recalculates a test flag when its dependency or the test state changes while
            // monitoring.
            testPerformedState.CreateCalcDepTo(dependency)
                .AddReason(TFPPs.Value, TFPPs.Value)
                .AddCondition(() => (bool)owner.IsMonitoring);

            testPerformedState.CreateCalcDepTo(m_TestState)
                .AddReason(TFPPs.Value, TFPPs.Value)
                .AddCondition(() => (bool)owner.IsMonitoring);

            // Checks four cases in order. First, a user change of the dependency after a jog in
            // this test asks GetCurrentTestStatus, which may show a dialog. Second, a move of the
            // test state into WaitingForJogging from Off or WaitingForMonitoring gives
            // NotPerformed for every test's flag, whatever its index. Third, a jogging state while
            // this test is current gives NotPerformed. Otherwise the flag keeps its value.
            // Example: during a velocity jog the velocity flag is NotPerformed, and after the
            // apply click it becomes Completed.
            testPerformedState.ValueCalculator = delegate
                                                {
                                                    if ((bool)owner.IsMonitoring && m_JogEndedInfo.s_Counter > 0 && m_WhichTest == whichTest && dependency.HasValue && dependency.IsChangeInitiator)
                                                    {
                                                        return GetCurrentTestStatus();
                                                    }
                                                    if (m_TestState.HasValue && m_TestState.Value.Equals(CommissioningAssembly.TestState.WaitingForJogging) 
                                                     && (m_TestState.ValueBeforeUpdate.Equals(CommissioningAssembly.TestState.Off) 
                                                     || m_TestState.ValueBeforeUpdate.Equals(CommissioningAssembly.TestState.WaitingForMonitoring)))
                                                        return TestPerformedFlag.NotPerformed;
                                                    if (m_Jogging.Contains((CommissioningAssembly.TestState) m_TestState.Value) && m_WhichTest == whichTest)
                                                        return TestPerformedFlag.NotPerformed;
                                                    return new KeepCurrentValue();
                                                };
        }

        /// <summary>
        /// Calculates and returns the current status of the test systems state.
        /// </summary>
        /// <returns>
        /// TestPerformedFlag.
        /// </returns>
        private TestPerformedFlag GetCurrentTestStatus()
        {
            // Velocity (1) and distance (3) only show an informational dialog and return
            // Completed; homing (2) shows nothing and returns Completed.
            if (m_WhichTest == 1)
                FeedbackService.ShowFeedbackMessage("FEEDBACK_ID_VelocityTestResultYESMessage", "VelocityTestResultYESMessageBoxTitle", DisplayStrategy.Dialog);
            if (m_WhichTest == 3)
                FeedbackService.ShowFeedbackMessage("FEEDBACK_ID_DistanceTestResultMessage", "DistanceTestResultMessageBoxTitle", DisplayStrategy.Dialog);
            if (m_WhichTest == 0)
            {
                if (m_RadioButtonWiringTestResults.Value)
                    FeedbackService.ShowFeedbackMessage("FEEDBACK_ID_WiringTestResultYESMessage", "WiringTestResultYESMessageBoxTitle", DisplayStrategy.Dialog);
                // A "no" answer asks for confirmation: YES gives AdjustAndCompleted, which flips
                // both polarities; NO gives TryButNotPerformed, which keeps the wiring answer
                // enabled. Any other dialog result falls through to Completed.
                if (!m_RadioButtonWiringTestResults.Value)
                {
                    switch (FeedbackService.ShowFeedbackMessage("FEEDBACK_ID_WiringTestResultNOMessage", "WiringTestResultNOMessageBoxTitle", DisplayStrategy.Dialog))
                    {
                        case ConfirmationResult.IDYES:
                            return TestPerformedFlag.AdjustAndCompleted;
                        case ConfirmationResult.IDNO:
                            return TestPerformedFlag.TryButNotPerformed;
                    }
                }
            }
            return TestPerformedFlag.Completed;
        }

        /// <summary>
        /// Envelope for RouteEnable
        /// </summary>
        /// <param name="property"></param>
        /// <param name="dependency"></param>
        private void EnablePropertyEnvelope(ITfpProperty property, ITfpProperty dependency)
        {
            // Registers the property and makes its enable mirror the dependency's enable, false
            // while the dependency has no value; RouteEnable passes enable changes down the chain.
            owner.DoAddPublicProperty(property, includeInCompileList: false);
            property.CreateCalcDepTo(dependency).AddReason(TFPPs.RouteEnable, TFPPs.RouteEnable);
            property.EnableCalculator = () => dependency.HasValue && dependency.Enable;
        }

        /// <summary>
        /// Logic of the "Displacement per encoder revolution" GroupBox
        /// </summary>
        private void CalculateAxisDistancePerEncoderRevolution()
        {
            // Captured by the value calculator below and reassigned on each run; they hold no
            // state between calculations.
            float distanceDifference;
            int encoderDifference;

            owner.DoAddPublicProperty(m_DeterminedDistance, false);
            // The configured distance is enabled exactly when the determined distance is.
            EnablePropertyEnvelope(m_ConfiguredDistance, m_DeterminedDistance);
            m_DeterminedDistance.ToolTip = MlsEnclose.CreateTooltip("textBoxAxisDistancePerEncRevToolTip", "textBoxAxisDistancePerEncRevHelpID", typeof(DistanceTestEndResources));
            m_ConfiguredDistance.ToolTip = MlsEnclose.CreateTooltip("textBoxAxisDistancePerEncRev2ToolTip", "textBoxAxisDistancePerEncRev2HelpID", typeof(DistanceTestEndResources));

            m_ConfiguredDistance.DisplayName = MlsEnclose.ToMls("lKonfigWertText", typeof(DistanceTestEndResources));
            // Always read-only; it changes only through ApplyButtonLogic.
            m_ConfiguredDistance.ReadOnlyCalculator = () => true;
            m_ConfiguredDistance.ReadOnlyIfMonitoringDerivations = owner.ReadOnlyLevel;

            m_DeterminedDistance.DisplayName = MlsEnclose.ToMls("lErmittelterWertText", typeof(DistanceTestEndResources));
            // These dependencies fire only during the distance test while monitoring; the one from
            // the configured distance also requires that property to be the change initiator.
            m_DeterminedDistance.CreateCalcDepTo(m_ConfiguredDistance)
                .AddReason(TFPPs.Value, TFPPs.Value)
                .AddCondition(() => (bool)owner.IsMonitoring && m_ConfiguredDistance.IsChangeInitiator && m_WhichTest == 3);
            m_DeterminedDistance.CreateCalcDepTo(m_DeterminedDistance)
                .AddReason(TFPPs.Value, TFPPs.Window)
                .AddCondition(() => (bool)owner.IsMonitoring && m_WhichTest == 3);
            m_DeterminedDistance.CreateCalcDepTo(m_DistanceTestStartPosition)
                .AddReason(TFPPs.Value, TFPPs.Value)
                .AddCondition(() => (bool)owner.IsMonitoring && m_WhichTest == 3);
            m_DeterminedDistance.CreateCalcDepTo(m_DistanceTestEndPosition)
                .AddReason(TFPPs.Value, TFPPs.Value)
                .AddCondition(() => (bool)owner.IsMonitoring && m_WhichTest == 3);
            // Routes the end position's enable into this property without a monitoring condition.
            m_DeterminedDistance.CreateCalcDepTo(m_DistanceTestEndPosition)
                .AddReason(TFPPs.Enable, TFPPs.RouteEnable)
                .AddCondition(() => m_WhichTest == 3);

            ITfpProperty nStepsPerEncoderRevolution = owner.GetPublicProperty("Ax.StepsPerRev?Configuration");
            ITfpProperty nEncodersRevolutions = owner.GetPublicProperty("Ax.NumberRevs?Configuration");
            // Order dependencies on the configuration that the calculation reads, separate from
            // the calculation dependencies above.
            m_DeterminedDistance.CreateOrderDepTo(nStepsPerEncoderRevolution)
                .AddReason(TFPPs.Value, TFPPs.Value)
                .AddCondition(() => (bool)owner.IsMonitoring && m_WhichTest == 3);
            m_DeterminedDistance.CreateOrderDepTo(nEncodersRevolutions)
                .AddReason(TFPPs.Value, TFPPs.Value)
                .AddCondition(() => (bool)owner.IsMonitoring && m_WhichTest == 3);
            m_DeterminedDistance.CreateOrderDepTo(m_PolarityEncoder)
                .AddReason(TFPPs.Value, TFPPs.Value)
                .AddCondition(() => (bool)owner.IsMonitoring && m_WhichTest == 3);
            m_DeterminedDistance.CreateOrderDepTo(m_EncoderType)
                .AddReason(TFPPs.Value, TFPPs.Value)
                .AddCondition(() => (bool)owner.IsMonitoring && m_WhichTest == 3);

            // Computes distance per encoder revolution when either position was just entered and
            // the end position is enabled. Moves of 0.01 or less, or a missing encoder polarity,
            // give the default 0. Example: start 0, end 50, encoder moved 2000 steps, polarity 1,
            // 4000 steps per revolution: 50 / 2000 * 4000 = 100.
            m_DeterminedDistance.ValueCalculator = delegate
            {
                // 1./2. Zeroth-check
                if ((bool)owner.IsMonitoring && m_DistanceTestEndPosition.HasValue && m_DistanceTestStartPosition.HasValue && m_DistanceTestEndPosition.Enable && m_ConfiguredDistance.HasValue 
                    && (m_DistanceTestEndPosition.IsChangeInitiator || m_DistanceTestStartPosition.IsChangeInitiator))
                {
                    distanceDifference = Math.Abs(m_DistanceTestEndPosition.Value - m_DistanceTestStartPosition.Value);
                    if (Math.Abs(distanceDifference) > 0.01 && m_PolarityEncoder.HasValue)
                    {
                        // 3. Hardware information (f. ex. absolute encoder)
                        encoderDifference = Math.Abs(m_JogEndedInfo.s_LastEncoderValue - m_JogEndedInfo.s_InitialEncoderValue) * (short)m_PolarityEncoder.Value;
                        if (m_EncoderType.Value.Equals(true) && nEncodersRevolutions.HasValue && nStepsPerEncoderRevolution.HasValue)
                        {
                            // Range for the wrap-around correction is steps per revolution times
                            // the number of revolutions.
                            GetAbsolutEncoderDifference(ref encoderDifference, (int)nStepsPerEncoderRevolution.Value * 1 * (short)nEncodersRevolutions.Value);
                        }
                        // 4. Calculation
                        return (distanceDifference / encoderDifference * (int)nStepsPerEncoderRevolution.Value);
                    }
                }
                return m_DeterminedDistance.DefaultValue;
            };
            // Shows an empty field when not monitoring or when the value is within 1e-8 of zero,
            // so the default 0 never appears as a result.
            m_DeterminedDistance.GuiValueCalculator = delegate {
                                                                   if (!(bool)owner.IsMonitoring || !m_DeterminedDistance.HasValue || !(Math.Abs(m_DeterminedDistance.Value) > 1e-8))
                                                                      return string.Empty;
                                                                   return (m_DeterminedDistance.Value);
                                                               };
            // Enabled only right after the user enters the end position in the distance test after
            // a jog.
            m_DeterminedDistance.EnableCalculator = () => (bool)owner.IsMonitoring && m_WhichTest == 3 && m_JogEndedInfo.s_Counter > 0 && m_DistanceTestEndPosition.IsChangeInitiator;
            m_DeterminedDistance.ReadOnlyCalculator = () => true;
            m_DeterminedDistance.ForceUsage = true;
            LengthUnitDependantPropertyEnvelope(m_DeterminedDistance);
            LengthUnitDependantPropertyEnvelope(m_ConfiguredDistance);

            // End position triggers information label visibility
            VolatileProperty<MultiLanguageString> nPosi = new VolatileProperty<MultiLanguageString>("LabelDefineEndInput", owner, MlsEnclose.ToMls("labelDefineEndPositionText", typeof(DistanceTestEndResources)), Derivation.Normal);
            owner.DoAddPublicProperty(nPosi, false);
            nPosi.CreateCalcDepTo(m_DistanceTestEndPosition).AddReason(TFPPs.RouteEnable, TFPPs.RouteEnable);
            nPosi.EnableCalculator = () => m_DistanceTestEndPosition.Enable;
        }

        /// <summary>
        /// Length Unit Text of given property will be invisible if "-" cannot be parsed into LengthUnitText. 
        /// </summary>
        /// <param name="property"></param>
        /// <param name="velocity">If property is showing velocity, the unit is /s.</param>
        private void LengthUnitDependantPropertyEnvelope(ITfpProperty property, bool velocity = false)
        {
            // Unit text is recomputed when the length-unit label changes. When that label has a
            // non-empty value, the unit is returned, with "/s" appended for velocity, so "mm"
            // becomes "mm/s"; otherwise null. The inner check falls back to ValueBeforeUpdate if
            // the current text is empty.
            property.CreateCalcDepTo(owner.LabelLengthUnit).AddReason(TFPPs.Value, TFPPs.Text);
            property.DisplayUnitTextCalculator = delegate
                {
                    if (owner.LabelLengthUnit.HasValue && !owner.LabelLengthUnit.Value.ToString(System.Globalization.CultureInfo.InvariantCulture).IsNullOrEmpty())
                    {
                        string unit = ((string)owner.LabelLengthUnit.Value.ToString()).Length == 0 ?
                                        (string)owner.LabelLengthUnit.ValueBeforeUpdate :
                                        (string)owner.LabelLengthUnit.Value;
                        return (MultiLanguageString)(velocity ? unit + "/s" : unit);
                    }
                    return null;
                };
            property.ForceUsage = true;
        }

        /// <summary>
        /// Logic of the "Start Position" GroupBox
        /// </summary>
        private void StartPositionPropertyLogic()
        {
            // The start position is editable while monitoring when the test waits for jogging, and
            // it turns read-only while the distance test is jogging; the start is therefore
            // entered before the jog and frozen during it.
            owner.DoAddPublicProperty(m_DistanceTestStartPosition, false);
            m_DistanceTestStartPosition.DisplayName = MlsEnclose.ToMls("labelStartPositionText", typeof(DistanceTestBeginResources));
            m_DistanceTestStartPosition.ToolTip = MlsEnclose.CreateTooltip("textBoxStartPositionToolTip", "textBoxStartPositionHelpID", typeof(DistanceTestBeginResources));
            // Test-state changes route both enable and read-only, since both calculators read the
            // test state.
            m_DistanceTestStartPosition.CreateCalcDepTo(m_TestState)
                .AddReason(TFPPs.Value, TFPPs.RouteEnable | TFPPs.ReadOnly)
                .AddCondition(() => (bool)owner.IsMonitoring);
            m_DistanceTestStartPosition.CreateCalcDepTo(m_DistanceTestStartPosition)
                .AddReason(TFPPs.Value, TFPPs.Window)
                .AddCondition(() => (bool)owner.IsMonitoring);
            m_DistanceTestStartPosition.EnableCalculator = () => (bool)owner.IsMonitoring && m_TestState.HasValue && (m_TestState.Value.Equals(CommissioningAssembly.TestState.WaitingForJogging)
                                                                  || (m_WhichTest == 3 && m_Jogging.Contains((CommissioningAssembly.TestState)m_TestState.Value)));
            // Shows the value only after the user entered it; otherwise an empty field, hiding the
            // negative-infinity default.
            m_DistanceTestStartPosition.GuiValueCalculator = delegate { return ((bool)owner.IsMonitoring && m_DistanceTestStartPosition.HasValue && m_DistanceTestStartPosition.IsChangeInitiator) 
                                                                                ? m_DistanceTestStartPosition.Value 
                                                                                : (object)string.Empty; };

            m_DistanceTestStartPosition.ReadOnlyCalculator = () => (bool)owner.IsMonitoring && m_WhichTest == 3 && m_TestState.HasValue 
                                                                   && m_Jogging.Contains((CommissioningAssembly.TestState)m_TestState.Value);
            // Input is restricted to the constant limits created in the constructor.
            m_DistanceTestStartPosition.SetLimits(m_ConstValueMinPosition, m_ConstValueMaxPosition);

            LengthUnitDependantPropertyEnvelope(m_DistanceTestStartPosition);
        }

        /// <summary>
        /// Logic of the "End Position" GroupBox
        /// </summary>
        private void EndPositionPropertyLogic()
        {
            // The end position is enabled right after a jog ends in the distance test, or while
            // the distance flag is TryButNotPerformed; entering it triggers the
            // determined-distance calculation.
            owner.DoAddPublicProperty(m_DistanceTestEndPosition, false);
            m_DistanceTestEndPosition.DisplayName = MlsEnclose.ToMls("labelEndPosText", typeof(DistanceTestEndResources));
            m_DistanceTestEndPosition.ToolTip = MlsEnclose.CreateTooltip("textBoxEndPositionToolTip", "textBoxEndPositionHelpID", typeof(DistanceTestEndResources));
            m_DistanceTestEndPosition.CreateCalcDepTo(m_JogEnded)
                .AddReason(TFPPs.Value, TFPPs.RouteEnable)
                .AddCondition(() => (bool)owner.IsMonitoring);
            // This dependency carries no monitoring condition, unlike the jog-ended one.
            m_DistanceTestEndPosition.CreateCalcDepTo(m_DistanceTestPerformedState)
                .AddReason(TFPPs.Value, TFPPs.RouteEnable);
            m_DistanceTestEndPosition.CreateCalcDepTo(m_DistanceTestEndPosition)
                .AddReason(TFPPs.Enable, TFPPs.Window)
                .AddCondition(() =>  m_WhichTest == 3);
            m_DistanceTestEndPosition.CreateCalcDepTo(m_DistanceTestStartPosition)
                .AddReason(TFPPs.ReadOnly, TFPPs.ReadOnly);
            m_DistanceTestEndPosition.EnableCalculator = () => (bool)owner.IsMonitoring && (m_WhichTest == 3 && m_JogEnded.HasValue && m_JogEnded.IsChangeInitiator && m_JogEndedInfo.s_Counter > 0
                                              || (m_DistanceTestPerformedState.HasValue && m_DistanceTestPerformedState.Value.Equals(TestPerformedFlag.TryButNotPerformed)));
            m_DistanceTestEndPosition.GuiValueCalculator = delegate {
                                                                        return (m_DistanceTestEndPosition.HasValue && m_DistanceTestEndPosition.IsChangeInitiator)
                                                                               ? m_DistanceTestEndPosition.Value : (object)string.Empty;
                                                                    };

            // Read-only whenever the start position is, which the ReadOnly dependency on the start
            // position keeps current.
            m_DistanceTestEndPosition.ReadOnlyCalculator = () => m_DistanceTestStartPosition.ReadOnly;
            m_DistanceTestEndPosition.SetLimits(m_ConstValueMinPosition, m_ConstValueMaxPosition);

            LengthUnitDependantPropertyEnvelope(m_DistanceTestEndPosition);
        }

        /// <summary>
        /// Shows feedback message if there were no encoder changes.
        /// </summary>
        private void ShowNullMovementFeedbackMessage()
        {
            // The velocity test uses its own message id; the other tests share one, all with the
            // same title.
            FeedbackService.ShowFeedbackMessage( m_WhichTest != 1 ? "FEEDBACK_ID_NoEncoderChanges" : "FEEDBACK_ID_NoEncoderChangesVelocityTest", "WiringTestResultYESMessageBoxTitle", DisplayStrategy.Dialog);
        }

        #region Calculation Algorithms

        /// <summary>
        /// For coordination purposes with Commissioning.cs. Is called when a test begins to remember which test has been performed.
        /// </summary>
        /// <param name="whichTest"></param>
        internal void OnTestBegin(ushort whichTest)
        {
            // Must be called before the jog so the index-gated conditions match; the value stays
            // until the next call.
            m_WhichTest = whichTest;
        }

        /// <summary>
        /// Refreshes m_JogEndedInfo and checks the velocity test measurement.
        /// </summary>
        /// <param name="jogEndedInfo"></param>
        internal void OnTestEnd(JogTimer.JogEndedInfo jogEndedInfo)
        {
            // Replaces the whole measurement that all calculators read.
            m_JogEndedInfo = jogEndedInfo;
            // Velocity measurement is invalid when the A sample is 0 or under 1000 ticks elapsed;
            // the latter would give less than one measured second.
            m_ErrorFlag = (m_WhichTest == 1 && (m_JogEndedInfo.s_AEncoderValue == 0 || m_JogEndedInfo.s_BTickCount - m_JogEndedInfo.s_ATickCount < 1000));
            // A zero counter shows the message for any test; the error flag adds the
            // velocity-specific case. Example: A at 5000 ticks and B at 5800 ticks gives 800 <
            // 1000, so the flag is set and the computed velocity shows empty.
            if (m_JogEndedInfo.s_Counter == 0 || m_ErrorFlag)
                // Shows feedback message when there has been no movement at all.
                ShowNullMovementFeedbackMessage();
        }

        /// <summary>
        /// Calculates the new maximum velocity from the results of the velocity test.
        /// </summary>
        /// <param name="configuredVelocity"></param>
        private void CalculateNewVelocity(ITfpProperty configuredVelocity)
        {
            // Captured by the value calculator below and reassigned on each run.
            int encoderDifference;
            float movingDistance;
            float measuredTime;

            // Created here with a negative-infinity default; the calculator returns 0 when its
            // preconditions fail.
            m_NewVelocity = new VolatileProperty<float>("textBoxMaxAxisVelocity", owner, float.NegativeInfinity);

            ITfpProperty nStepsPerEncoderRevolution = owner.GetPublicProperty("Ax.StepsPerRev?Configuration");
            ITfpProperty nEncodersRevolutions = owner.GetPublicProperty("Ax.NumberRevs?Configuration");
            ITfpProperty presentVelocityVT = owner.GetPublicProperty("VelocitySpecifiedVelocity");
            owner.DoAddPublicProperty(configuredVelocity, includeInCompileList: false);

            // New Velocity = movingDistance / (measuredTime * PresentVelocityVT)
            // movingDistance = Value of m_ConfiguredDistance * Number of Revolutions
            // Number of Revolutions = Encoder Revolution Change / StepsPerEncRev
            // Encoder Revolution Change = m_JogEndedInfo.s_BEncoderValue - m_JogEndedInfo.s_AEncoderValue

            configuredVelocity.CreateCalcDepTo(m_JogEnded)
                .AddReason(TFPPs.Value, TFPPs.RouteEnable)
                .AddCondition(() => m_WhichTest == 1);

            configuredVelocity.CreateCalcDepTo(m_VelocityTestPerformedState)
                .AddReason(TFPPs.Value, TFPPs.RouteEnable)
                .AddCondition(() => m_WhichTest == 1);

            // The configured velocity is enabled after an error-free velocity jog, or while the
            // velocity flag is exactly Completed; AdjustAndCompleted does not count here.
            configuredVelocity.EnableCalculator = () => (bool)owner.IsMonitoring && ((m_JogEnded.HasValue && m_JogEnded.IsChangeInitiator && m_JogEndedInfo.s_Counter > 0 && !m_ErrorFlag) 
                                                  || (m_VelocityTestPerformedState.HasValue && m_VelocityTestPerformedState.Value.Equals(TestPerformedFlag.Completed)));

            // The computed velocity's enable mirrors the configured velocity's, starting the
            // enable chain used by EnableVelocityTestResult.
            EnablePropertyEnvelope(m_NewVelocity, configuredVelocity);
            m_NewVelocity.CreateCalcDepTo(m_JogEnded)
                .AddReason(TFPPs.Value, TFPPs.Value)
                .AddCondition(() => (bool)owner.IsMonitoring && m_WhichTest == 1);
            m_NewVelocity.CreateOrderDepTo(m_ConfiguredDistance)
                .AddReason(TFPPs.Value, TFPPs.Value)
                .AddCondition(() => (bool)owner.IsMonitoring && m_WhichTest == 1);
            m_NewVelocity.CreateOrderDepTo(nStepsPerEncoderRevolution)
                .AddReason(TFPPs.Value, TFPPs.Value)
                .AddCondition(() => (bool)owner.IsMonitoring && m_WhichTest == 1);
            m_NewVelocity.CreateOrderDepTo(nEncodersRevolutions)
                .AddReason(TFPPs.Value, TFPPs.Value)
                .AddCondition(() => (bool)owner.IsMonitoring && m_WhichTest == 1);
            m_NewVelocity.CreateOrderDepTo(presentVelocityVT)
                .AddReason(TFPPs.Value, TFPPs.Value)
                .AddCondition(() => (bool)owner.IsMonitoring && m_WhichTest == 1);
            m_NewVelocity.CreateOrderDepTo(m_EncoderType)
                .AddReason(TFPPs.Value, TFPPs.Value)
                .AddCondition(() => (bool)owner.IsMonitoring && m_WhichTest == 1);
            // Needs a fresh jog without error, the steps per revolution, the present velocity and
            // the encoder polarity. Example: encoder moved 8000 steps with polarity 1, configured
            // distance 10, 4000 steps per revolution: distance 20. Ticks differ by 2000, giving 2
            // s. With a present velocity of 50, the result is 20*100/(2*50) = 20.
            m_NewVelocity.ValueCalculator = delegate
            {
                if ((bool)owner.IsMonitoring && m_JogEnded.HasValue && m_JogEnded.IsChangeInitiator && m_JogEndedInfo.s_Counter > 0 && !m_ErrorFlag && nStepsPerEncoderRevolution.HasValue 
                    && presentVelocityVT.HasValue && m_PolarityEncoder.HasValue)
                {
                    // Change in encoder revolutions (scaled unit)
                    encoderDifference = Math.Abs(m_JogEndedInfo.s_BEncoderValue - m_JogEndedInfo.s_AEncoderValue) * (short)m_PolarityEncoder.Value;
                    if (m_EncoderType.Value.Equals(true) && nEncodersRevolutions.HasValue && nStepsPerEncoderRevolution.HasValue)
                    {
                        GetAbsolutEncoderDifference(ref encoderDifference, (int)nStepsPerEncoderRevolution.Value * 1 * (short)nEncodersRevolutions.Value);
                    }
                    // Distance traveled (distance unit)
                    movingDistance = encoderDifference * m_ConfiguredDistance.Value / (int)nStepsPerEncoderRevolution.Value;
                    // Time Taken (s)
                    measuredTime = (m_JogEndedInfo.s_BTickCount - m_JogEndedInfo.s_ATickCount) / 1000f;
                    // Result (distance unit/%)
                    return ((movingDistance * 100) / (measuredTime * (short)presentVelocityVT.Value));
                }
                // Returns 0 rather than keeping the old value, so a failed precondition clears the
                // result.
                return 0f;
            };

            m_NewVelocity.CreateCalcDepTo(m_NewVelocity)
                .AddReason(TFPPs.Value | TFPPs.Config, TFPPs.Window)
                .AddCondition(() => (bool)owner.IsMonitoring);
            // Shows an empty field when not monitoring, when there is no value, when the property
            // has an error, or when the measurement was flagged invalid.
            m_NewVelocity.GuiValueCalculator = delegate
                                                   {
                                                       if (!(bool)owner.IsMonitoring || !m_NewVelocity.HasValue || m_NewVelocity.HasError || m_ErrorFlag)
                                                           return string.Empty;
                                                       return (m_NewVelocity.Value);
                                                   };
            m_NewVelocity.DisplayName = MlsEnclose.ToMls("lErmittelterWertText", typeof(VelocityTestResources));
            configuredVelocity.DisplayName = MlsEnclose.ToMls("lKonfigurierterWertText", typeof(VelocityTestResources));
            m_NewVelocity.ToolTip = MlsEnclose.CreateTooltip("textBoxMaxAxisVelocityToolTip", "textBoxMaxAxisVelocityHelpID", typeof(VelocityTestResources));
            configuredVelocity.ToolTip = MlsEnclose.CreateTooltip("textBoxMaxAxisVelocity2ToolTip", "textBoxMaxAxisVelocity2HelpID", typeof(VelocityTestResources));
            LengthUnitDependantPropertyEnvelope(m_NewVelocity, true);
            LengthUnitDependantPropertyEnvelope(configuredVelocity, true);
            m_NewVelocity.ReadOnlyCalculator = () => true;
            configuredVelocity.ReadOnlyCalculator = () => true;
        }

        /// <summary>
        /// This method is used to get correct values from additional "hidden" encoder pulses. 
        /// </summary>
        /// <param name="encoderDifference"></param>
        /// <param name="adjustment"></param>
        private void GetAbsolutEncoderDifference(ref int encoderDifference, int adjustment)
        {
            // Corrects a difference that crossed the encoder's wrap point by mapping it into
            // roughly ±adjustment/2. Example: adjustment 4000, difference 3500 > 2000 gives -500;
            // a difference of -3500 < -2000 gives +500. Integer division truncates the half-range.
            if (encoderDifference > adjustment / 2)
            {
                encoderDifference = encoderDifference - adjustment;
                return;
            }
            if (encoderDifference < (-1) * adjustment / 2)
                encoderDifference = encoderDifference + adjustment;
        }
        #endregion

        /// <summary>
        /// Changes polarity if wrong direction has been selected in the test for a given polarity property.
        /// </summary>
        /// <param name="property">The property.</param>
        private void ChangePolarityIfWrongDirection(ITfpProperty property)
        {
            // Inverts a polarity when the wiring flag becomes AdjustAndCompleted during the wiring
            // test; in any other case the value is kept.
            property.CreateCalcDepTo(m_WiringTestPerformedState)
                .AddReason(TFPPs.Value, TFPPs.Value)
                .AddCondition(() => (bool)owner.IsMonitoring && m_WhichTest == 0);
            property.ValueCalculator = delegate
                {
                    if (!(bool)owner.IsMonitoring || !m_WiringTestPerformedState.HasValue || !m_WiringTestPerformedState.Value.Equals(TestPerformedFlag.AdjustAndCompleted))
                    {
                        return new KeepCurrentValue();
                    }
                    // Negates the previous value read as short, so 1 becomes -1 and -1 becomes 1.
                    return (short)(-1 * property.ValueBeforeUpdateOrDefault<short>());
                };
            property.ForceUsage = true;
        }

        /// <summary>
        /// Calculates which test is performed and updates the Control Panel.
        /// </summary>
        private void UpdateControlPanelTestState()
        {
            // Icons and their disabled gray variants must be loaded before the four
            // CPPropertyEnvelope calls capture them.
            m_IconNo = new ImageResource(BusinessLogic.Resources.ImageResource.NotOk).Bitmap();
            m_IconYes = new ImageResource(BusinessLogic.Resources.ImageResource.Ok).Bitmap();
            m_GrayIconNo = ToolStripRenderer.CreateDisabledImage(m_IconNo);

            m_IconNotRelevant = new ImageResource(BusinessLogic.Resources.ImageResource.ICO_Info).Bitmap();
            m_IconNotRelevantGray = ToolStripRenderer.CreateDisabledImage(m_IconNotRelevant) as Bitmap;

            // Wiring Test
            CPPropertyEnvelope(
                m_TitlelabelWiringTest, 
                m_LabelWiringTestStatus, 
                m_GraphicsWiringTestStatus, 
                m_WiringTestPerformedState);

            // Velocity Test
            CPPropertyEnvelope(
                m_TitlelabelVelocityTest, 
                m_LabelVelocityTestStatus, 
                m_GraphicsVelocityTestStatus, 
                m_VelocityTestPerformedState);

            // Homing
            CPPropertyEnvelope(
                m_TitlelabelHomingTest, 
                m_LabelHomingTestStatus, 
                m_GraphicsHomingTestStatus, 
                m_HomingTestPerformedState);

            // Distance
            CPPropertyEnvelope(
                m_TitlelabelDistanceTest, 
                m_LabelDistanceTestStatus, 
                m_GraphicsDistanceTestStatus, 
                m_DistanceTestPerformedState);
        }

        /// <summary>
        /// Enveloping the properties. 
        /// </summary>
        /// <param name="titleLabelProperty">Test title.</param>
        /// <param name="labelProperty">Test label.</param>
        /// <param name="graphicProperty">Test Status graphic.</param>
        /// <param name="testPerformedState">Mirrors whether the test has been performed (see TestPerformedFlag).</param>
        private void CPPropertyEnvelope(ITfpProperty titleLabelProperty, ITfpProperty labelProperty, ITfpProperty graphicProperty, ITfpProperty testPerformedState)
        {
            // The status label's enable and the icon's value react to manual-mode and flag
            // changes; the flag triggers only while monitoring.
            labelProperty.CreateCalcDepTo(m_ManualMode).AddReason(TFPPs.Value, TFPPs.Enable);
            labelProperty.CreateCalcDepTo(testPerformedState)
                .AddReason(TFPPs.Value, TFPPs.Enable)
                .AddCondition(() => (bool)owner.IsMonitoring);

            graphicProperty.CreateCalcDepTo(m_ManualMode).AddReason(TFPPs.Value, TFPPs.Value);
            graphicProperty.CreateCalcDepTo(testPerformedState)
                .AddReason(TFPPs.Value, TFPPs.Value)
                .AddCondition(() => (bool)owner.IsMonitoring);

            // The title's enable follows the status label's through RouteEnable.
            titleLabelProperty.CreateCalcDepTo(labelProperty).AddReason(TFPPs.RouteEnable, TFPPs.RouteEnable);

            // The homing row is recognized by the label's base name; only there the encoder type
            // is fetched and used to show "not relevant" texts and icons.
            if (labelProperty.BaseName.Equals("LabelReferenceStatus"))
            {
                m_EncoderType = owner.GetPublicProperty("Ax.EncoderType?Configuration");
                labelProperty.CreateCalcDepTo(m_EncoderType).AddReason(TFPPs.Value, TFPPs.Value);
                graphicProperty.CreateCalcDepTo(m_EncoderType).AddReason(TFPPs.Value, TFPPs.Value);
                CalculateCPHomingPropertyValue(labelProperty, m_Referenced, m_NotReferenced, m_NotReferenced, m_NotRelevant, m_NotRelevant, testPerformedState);
                CalculateCPHomingPropertyValue(graphicProperty, m_IconYes, m_IconNo, m_GrayIconNo, m_IconNotRelevant, m_IconNotRelevantGray, testPerformedState);
            }
            else
            {
                CalculateCPPropertyValue(labelProperty, m_Completed, m_NotPerformed, m_NotPerformed, testPerformedState);
                CalculateCPPropertyValue(graphicProperty, m_IconYes, m_IconNo, m_GrayIconNo, testPerformedState);
            }

            // A status label is shown only while monitoring, in manual mode, with a flag other
            // than Reset, so untouched tests stay hidden.
            labelProperty.EnableCalculator = () => (bool)owner.IsMonitoring && m_ManualMode.HasValue && (bool)m_ManualMode.Value && (testPerformedState.HasValue && !testPerformedState.Value.Equals(TestPerformedFlag.Reset));
            titleLabelProperty.EnableCalculator = () => labelProperty.HasValue && labelProperty.Enable;
        }

        /// <summary>
        /// Constructs property's displayed values.
        /// </summary>
        /// <param name="property">Property in question.</param>
        /// <param name="show">Show if test has been performed.</param>
        /// <param name="hide">Show if test has not been performed.</param>
        /// <param name="reset">Show if no test is possible.</param>
        /// <param name="testPerformedState">Mirroring property.</param>
        private void CalculateCPPropertyValue(ITfpProperty property, object show, object hide, object reset, ITfpProperty testPerformedState)
        {
            property.ValueCalculator = delegate
                {
                    // Outside monitoring or manual mode the reset value is shown. Completed and
                    // AdjustAndCompleted show the "done" value, and all other flags, or a missing
                    // flag, show the "not done" value.
                    if (!(bool)owner.IsMonitoring || !m_ManualMode.HasValue || !(bool)m_ManualMode.Value)
                        return reset;
                    return (testPerformedState.HasValue && (testPerformedState.Value.Equals(TestPerformedFlag.AdjustAndCompleted) 
                                                         || testPerformedState.Value.Equals(TestPerformedFlag.Completed)))
                               ? show : hide;
                };
        }

        /// <summary>
        /// Constructs property's displayed values for the homing test.
        /// </summary>
        /// <param name="property">Property in question.</param>
        /// <param name="show">Show if test has been performed.</param>
        /// <param name="hide">Show if test has not been performed.</param>
        /// <param name="reset">Show if no test is possible.</param>
        /// <param name="encoderDependant">The same as property but with different property types for the graphics object</param>
        /// <param name="encoderDependantGray">For the given type a gray version of the image.</param>
        /// <param name="testPerformedState">Mirroring property.</param>
        private void CalculateCPHomingPropertyValue(ITfpProperty property, object show, object hide, object reset, object encoderDependant, object encoderDependantGray, ITfpProperty testPerformedState)
        {
            property.ValueCalculator = delegate
                {
                    // In manual monitoring, a known false encoder type shows the not-relevant
                    // value and otherwise the usual done/not-done choice. Outside that mode, a
                    // false encoder type shows the gray not-relevant value and otherwise the reset
                    // value.
                    return ((bool)owner.IsMonitoring && m_ManualMode.HasValue && (bool)m_ManualMode.Value)
                               ? (m_EncoderType.HasValue && !(bool)m_EncoderType.Value ? (encoderDependant) : ((testPerformedState.HasValue && (testPerformedState.Value.Equals(TestPerformedFlag.AdjustAndCompleted) || testPerformedState.Value.Equals(TestPerformedFlag.Completed))) ? show : hide))
                               : (m_EncoderType.HasValue && !(bool)m_EncoderType.Value ? encoderDependantGray : reset);
                };
        }
    }
}
