/*
 * Builds the property model behind a controller block's commissioning and configuration dialogs.
 * Online CPU parameters (ConstHelper.BindingOnline) and their offline "?StartValue" counterparts
 * are paired with volatile text boxes, combo boxes and buttons, and linked through calculation
 * dependencies and value, read-only, enable and browsable calculators. Values usually flow from a
 * parameter into its text box for display. They flow back from the text box into the parameter
 * only when a particular button is the change initiator: start tuning, send optimization values or
 * send current values. IsMonitoring, inherited from the base class, switches most calculators
 * between the online and offline sources. The class also answers expert-list queries and reorders
 * rows of the functional view.
 */
namespace Siemens.Welrator.Tech.PIDClassic.FB.TContCP
{
	using Siemens.Welrator.Tech.Framework;
	using Siemens.Welrator.Tech.Framework.Domain;
	using Siemens.Welrator.Tech.Framework.ExpertList.Interfaces;
	using Siemens.Welrator.Tech.Framework.Property;
	using Siemens.Welrator.Tech.Framework.PropertyUpdate;
	using Siemens.Welrator.Tech.Framework.Unit;
	using Siemens.Welrator.Tech.PIDClassic.Resources;
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Linq;
	using Siemens.Automation.Basics;
	using Siemens.Automation.Basics.DataBinding;
	using Siemens.Automation.ObjectFrame;
	using Siemens.Welrator.Lang.API;
	using Siemens.TechTrace.Editor.Interfaces;


	#region DomainClass, Siemens.Welrator.Tech.PIDClassic.FB.TContCP, GlobalClass, long
    /// <summary>
    /// Class to represent the DomainClass of TContCP.
	/// Used as domain class for the function block instance, data type, global data block and technology object.
    /// </summary>
    public sealed class DomainClass : Siemens.Welrator.Tech.PIDClassic.FB.DomainClass, IExpertList
    {
        /// <summary>
        /// The name fields are assigned before either setup method runs.
        /// SetupConfigurationDomainClass builds resource type names from ToDbName, and
        /// SetupCommissioningDomainClass looks parameters up by Setpoint, ProcessValue and
        /// ManipulatedValue. Configuration setup runs first, and Start is called only after both
        /// setups have added their public properties and calculators.
        /// </summary>
        public DomainClass(ICoreObject coreObject) : base(coreObject)
        {
            ToDbName = "TContCP";
            Setpoint = "SP_INT";
            ProcessValue = "PV";
            ManipulatedValue = "LMN";
            // The GUI name of the manipulated value reuses the raw parameter name held in
            // ManipulatedValue.
            GuiNameManipulatedValue = ManipulatedValue;
            SetupConfigurationDomainClass();
            SetupCommissioningDomainClass();
            // Start comes last, so every property and calculator registered above already exists
            // when it runs.
            Start();
        }

        #region commissioning dialog setup
        /// <summary>
        /// Each volatile property is constructed before any other property declares a dependency,
        /// path exclusion or condition on it. For that reason both send buttons are created near
        /// the top of their groups but configured and added to the public set only at the end.
        /// Parameters are looked up twice: with ConstHelper.BindingOnline for the live value and
        /// with "?StartValue" for the offline value.
        /// </summary>
        private void SetupCommissioningDomainClass()
        {


            // get parameter
            ITfpProperty spInt = GetPublicProperty(Setpoint + ConstHelper.BindingOnline);
            // tell framework to force the setpoint to be read from CPU independent of the write only flag
            spInt.ForceUsage = true;



            // isTuning starts false and is recomputed from the start and stop buttons further
            // down. TUN_ON reads it to decide whether a button press should change TUN_ON.
            VolatileProperty<bool> isTuning = new VolatileProperty<bool>("IsTuning", this, false);
            AddPublicProperty(isTuning);



            SetupHeader();


            // Created here, long before its own setup near the end of the method, because the
            // setpoint boxes, MAN and SP_INT name it in path exclusions and conditions before that
            // point.
            VolatileProperty<bool> currentValuesSendToCpuButton = new VolatileProperty<bool>("SendCurrentValuesToCPUButton", this, false);

            // TuningMode

            VolatileProperty<int> tunOnVolatile = new VolatileProperty<int>("TUN_ON_VOLATILE", this, 0);
            // tunOnVolatile is the tuning-mode combo box, with entries 0, 1 and 2 and an initial
            // value of 0. It is mirrored to TUN_ON below and rebuilt from TUN_ON, TUN_ST and the
            // stored mode flag.
            AddPublicProperty(tunOnVolatile);

            // The start and stop buttons are volatile booleans that default to false. Their names
            // come from constants on OptimizationGeneralEditor.
            VolatileProperty<bool> startTuning = new VolatileProperty<bool>(OptimizationGeneralEditor.StartTuning, this, false);
            AddPublicProperty(startTuning);

            VolatileProperty<bool> stopTuning = new VolatileProperty<bool>(OptimizationGeneralEditor.StopTuning, this, false);
            AddPublicProperty(stopTuning);

            // TUN_ST TUN_START S1
            ITfpProperty tunSt = GetPublicProperty("TUN_ST" + ConstHelper.BindingOnline);
            // TUN_ST is recalculated when the start button changes, for OnValueChange and Goal.
            // TUN_ST itself and the mode combo box are excluded from the change path, and offline
            // browsing is excluded as a trigger.
            tunSt.CreateCalcDepTo(startTuning).AddReason(Change.OnValueChange, Change.Goal).AddPathExclude(tunSt).AddPathExclude(tunOnVolatile).AddTriggerExclude(ChangeTrigger.BrowseOffline);
            // The calculator has no branch, so whenever this dependency fires TUN_ST becomes true.
            tunSt.ValueCalculator = () => true;

            ITfpProperty tunOn = GetPublicProperty("TUN_ON" + ConstHelper.BindingOnline);

            // TUN_ON TUN_START
            tunOn.CreateCalcDepTo(tunOnVolatile).AddReason(Change.OnValueChange, Change.Goal).AddPathExclude(tunOn).AddPathExclude(IsMonitoring).AddPathExclude(tunSt).AddTriggerExclude(ChangeTrigger.BrowseOffline);
            // The start and stop buttons are not direct dependencies of TUN_ON. A press reaches
            // TUN_ON through isTuning, which depends on both buttons, and the calculator below
            // still checks which button was the change initiator.
            tunOn.CreateCalcDepTo(isTuning).AddReason(Change.OnValueChange, Change.Goal);
            // The result starts at false, and later checks override earlier ones. A combo box
            // change gives "mode != 0". The start button gives true and the stop button gives
            // false, each only while isTuning is true. Example: choosing mode 2 gives 2 != 0, so
            // TUN_ON becomes true, and choosing mode 0 gives false. Any other initiator leaves the
            // result false.
            tunOn.ValueCalculator = () =>
            {
                bool valueFromCheckBox = false;
                if (tunOnVolatile.IsChangeInitiator && tunOnVolatile.HasValue)
                {
                    valueFromCheckBox = tunOnVolatile.Value != 0;
                }
                if (startTuning.IsChangeInitiator && isTuning.HasValue && isTuning.Value)
                {
                    valueFromCheckBox = true;
                }
                if (stopTuning.IsChangeInitiator && isTuning.HasValue && isTuning.Value)
                {
                    valueFromCheckBox = false;
                }
                return valueFromCheckBox;
            };

            // The state flag keeps the mode last chosen in the combo box. TUN_ON stores only true
            // or false, so on its own it cannot tell mode 1 from mode 2 when the combo box is
            // rebuilt.
            VolatileProperty<int> tunOnVolatileStateFlag = new VolatileProperty<int>(OptimizationCurrentValuesEditor.TunOnVolatileStateFlag, this, 0);
            AddPublicProperty(tunOnVolatileStateFlag);
            // TUN_ON CV
            tunOnVolatileStateFlag.CreateCalcDepTo(tunOnVolatile).AddReason(Change.OnValueChange, Change.Goal).AddPathExclude(tunOnVolatile);
            // Changes to TUN_ON or TUN_ST also trigger this calculator. Since neither of them is
            // the combo box, the calculator returns KeepCurrentValue and the stored mode is left
            // in place.
            tunOnVolatileStateFlag.CreateCalcDepTo(tunOn).AddReason(Change.OnValueChange, Change.Goal);
            tunOnVolatileStateFlag.CreateCalcDepTo(tunSt).AddReason(Change.OnValueChange, Change.Goal);
            tunOnVolatileStateFlag.ValueCalculator = () =>
            {
                if (tunOnVolatile.IsChangeInitiator && tunOnVolatile.HasValue)
                {
                    return tunOnVolatile.Value; // remember requested value for checkbox
                }
                return new KeepCurrentValue();
            };

            tunOnVolatile.DisplayName = new MultiLanguageString("TuningModeComboBoxDisplayName", typeof(TContCPChartControlResources));
            tunOnVolatile.ToolTip = GetToolTip("TuningModeComboBox", typeof(TContCPChartControlResources));
            // The combo box is re-evaluated for offline browsing when monitoring switches. It is
            // also re-evaluated as a goal when TUN_ON, TUN_ST or the stored flag change, and each
            // of those three excludes the combo box itself from the path.
            tunOnVolatile.CreateCalcDepTo(IsMonitoring).AddReason(Change.OnValueChange, Change.BrowseOffline);
            tunOnVolatile.CreateCalcDepTo(tunOn).AddReason(Change.OnValueChange, Change.Goal).AddPathExclude(tunOnVolatile);
            tunOnVolatile.CreateCalcDepTo(tunSt).AddReason(Change.OnValueChange, Change.Goal).AddPathExclude(tunOnVolatile);
            tunOnVolatile.CreateCalcDepTo(tunOnVolatileStateFlag).AddReason(Change.OnValueChange, Change.Goal).AddPathExclude(tunOnVolatile);

            // A tuning mode can be chosen only while monitoring; offline the combo box is
            // read-only.
            tunOnVolatile.ReadOnlyCalculator = () => !IsMonitoring;

            // When the combo box itself started the change, the user's choice is returned
            // unchanged as KeepCurrentValue. Otherwise the mode is rebuilt from CPU state, and it
            // is 0 when TUN_ON or the flag has no value.
            tunOnVolatile.ValueCalculator = () =>
            {
                if (tunOnVolatile.IsChangeInitiator)
                {
                    return new KeepCurrentValue();
                }

                if (tunOn.HasValue && tunOnVolatileStateFlag.HasValue)
                {
                    // If TUN_ON is false, the result is 0. If TUN_ON is true, a flag of 1 gives 1
                    // and a flag of 2 gives 2. For any other flag, such as the initial 0, the
                    // result is 2 when TUN_ST is true and 1 otherwise. So mode 2 shows either from
                    // the remembered choice or from TUN_ST having been set.
                    return (bool)tunOn.Value ? (tunOnVolatileStateFlag.Value == 1 ? 1 : tunOnVolatileStateFlag.Value == 2 ? 2 : (tunSt.HasValue && tunOn.HasValue && (bool)tunSt.Value && (bool)tunOn.Value ? 2: (tunOn.HasValue && (bool)tunOn.Value ? 1 : 0))) : 0;
                }
                else
                {
                    return 0;
                }
            };
            // Maps the three mode values to resource keys in TContCPChartControlResources for the
            // combo box entries.
            tunOnVolatile.EnumerationData = new EnumPropertyData(new Dictionary<IConvertible, string>()
            {
                { 0, "TuningMode0" },
                { 1, "TuningMode1" },
                { 2, "TuningMode2" }
            },
            typeof(TContCPChartControlResources));


            // Manipulated variable tuning
            VolatileProperty<float> textBoxTunDlmn = new VolatileProperty<float>("textBoxTunDlmn", this);
            // textBoxTunDlmn is the editable copy of TUN_DLMN. The online parameter takes its
            // value only on a start-tuning press.
            AddPublicProperty(textBoxTunDlmn);
            ITfpProperty tunDlmnOffline = GetPublicProperty("TUN_DLMN?StartValue");
            ITfpProperty tunDlmn = GetPublicProperty("TUN_DLMN" + ConstHelper.BindingOnline);
            // Both dependencies of TUN_DLMN fire only while monitoring and only when the start
            // button is the initiator. Typing in the text box alone therefore does not recalculate
            // TUN_DLMN.
            tunDlmn.CreateCalcDepTo(startTuning).AddReason(Change.OnValueChange, Change.Goal).AddCondition(() => IsMonitoring && startTuning.IsChangeInitiator);
            tunDlmn.CreateCalcDepTo(textBoxTunDlmn).AddReason(Change.OnValueChange, Change.Goal).AddCondition(() => IsMonitoring && startTuning.IsChangeInitiator);

            // Returns KeepCurrentValue unless start was pressed. On a press it copies the text
            // box, or returns null when the box is empty. Example: 20.0 typed and start pressed
            // online sets TUN_DLMN to 20.0.
            tunDlmn.ValueCalculator = () =>
            {
                if (!startTuning.IsChangeInitiator)
                {
                    return new KeepCurrentValue();
                }
                if ((startTuning.HasValue && startTuning.IsChangeInitiator && textBoxTunDlmn.HasValue))
                {
                    return textBoxTunDlmn.Value;
                }
                return null;
            };
            textBoxTunDlmn.DisplayName = new MultiLanguageString("ManipulatedVariableDisplayName", typeof(TContCPChartControlResources));
            textBoxTunDlmn.ToolTip = GetToolTip("ManipulatedVariable", typeof(TContCPChartControlResources));

            // The box follows TUN_DLMN online only when TUN_DLMN itself initiated the change, and
            // follows the start value only offline. A TUN_ON change only re-evaluates browsing.
            textBoxTunDlmn.CreateCalcDepTo(tunDlmn).AddReason(Change.OnValueChange, Change.Goal).AddCondition(() => IsMonitoring && tunDlmn.IsChangeInitiator);
            textBoxTunDlmn.CreateCalcDepTo(tunDlmnOffline).AddReason(Change.OnValueChange, Change.Goal).AddCondition(() => !IsMonitoring);
            textBoxTunDlmn.CreateCalcDepTo(tunOn).AddReason(Change.OnValueChange, Change.BrowseOffline);
            textBoxTunDlmn.CreateCalcDepTo(IsMonitoring).AddReason(Change.OnValueChange, Change.Goal).AddCondition(() => !IsMonitoring);

            // Offline with a start value, the box shows that start value. Otherwise it shows the
            // online TUN_DLMN when present, and if neither exists it keeps what it holds.
            textBoxTunDlmn.ValueCalculator = () =>
            {
                if (!IsMonitoring && tunDlmnOffline.HasValue)
                {
                    return tunDlmnOffline.Value;
                }
                else if (tunDlmn.HasValue)
                {
                    return tunDlmn.Value;
                }
                else
                {
                    return new KeepCurrentValue();
                }
            };
            textBoxTunDlmn.CreateCalcDepTo(IsMonitoring).AddReason(Change.OnValueChange, Change.ReloadResult);
            // Read-only offline, and read-only online when TUN_ON is false. A TUN_ON with no value
            // leaves the box editable online.
            textBoxTunDlmn.ReadOnlyCalculator = () => !IsMonitoring || (tunOn.HasValue && !(bool)tunOn.Value);
            textBoxTunDlmn.EnableCalculator = () => true;


            // SetPoint
            VolatileProperty<float> textBoxMspInt = new VolatileProperty<float>("textBoxMspInt", this);
            // textBoxMspInt is the setpoint box in the tuning section. Its value reaches SP_INT
            // only along the start-tuning branch of spInt's calculator further down.
            AddPublicProperty(textBoxMspInt);
            ITfpProperty spIntOffline = GetPublicProperty(Setpoint + "?StartValue");
            textBoxMspInt.DisplayName = new MultiLanguageString("SetPointTextBoxDisplayName", typeof(TContCPChartControlResources));
            textBoxMspInt.ToolTip = GetToolTip("SetPointTextBox", typeof(TContCPChartControlResources));
            textBoxMspInt.CreateCalcDepTo(tunOn).AddReason(Change.OnValueChange, Change.BrowseOffline);
            textBoxMspInt.CreateCalcDepTo(tunSt).AddReason(Change.OnValueChange, Change.BrowseOffline);
            textBoxMspInt.CreateCalcDepTo(tunOnVolatile).AddReason(Change.OnValueChange, Change.BrowseOffline);
            // SP_INT changes whose path runs through the send-current-values button or the start
            // button are excluded here. The TUN_ON, TUN_ST and mode dependencies re-evaluate
            // browsing only.
            textBoxMspInt.CreateCalcDepTo(spInt).AddReason(Change.OnValueChange, Change.Goal).AddPathExclude(currentValuesSendToCpuButton).AddPathExclude(startTuning);
            textBoxMspInt.CreateCalcDepTo(spIntOffline).AddReason(Change.OnValueChange, Change.Goal).AddCondition(() => !IsMonitoring);
            textBoxMspInt.CreateCalcDepTo(IsMonitoring).AddReason(Change.OnValueChange, Change.Goal).AddCondition(() => !IsMonitoring);

            // Online with a value, the box shows the CPU setpoint. Offline with a start value, it
            // shows the start value. Otherwise the current content is kept.
            textBoxMspInt.ValueCalculator = () =>
            {
                if ((bool)IsMonitoring && spInt.HasValue)
                {
                    return spInt.Value;
                }
                if (!(bool)IsMonitoring && spIntOffline.HasValue)
                {
                    return spIntOffline.Value;
                }
                return new KeepCurrentValue();
            };
            textBoxMspInt.CreateCalcDepTo(IsMonitoring).AddReason(Change.OnValueChange, Change.ReloadResult);

            // Editable only online, when TUN_ST is not true and the mode is 1 or has no value.
            // Example: online, mode 1 and TUN_ST false gives an editable box. Mode 2, or TUN_ST
            // true, makes it read-only.
            textBoxMspInt.ReadOnlyCalculator = () => !(bool)IsMonitoring || ((tunSt.HasValue && (bool)tunSt.Value) || (tunOnVolatile.HasValue && !tunOnVolatile.Value.Equals(1)));
            textBoxMspInt.EnableCalculator = () => true;

            // controlState preparation
            ToConfigurationProperty<short> phase = GetToConfigurationProperty<short>("PHASE", "StateProgressBar", typeof(TContCPChartControlResources));
            // PHASE is fetched as a configuration property with the "StateProgressBar" dialog
            // name. It is always read-only and its multi-value control is suppressed, so it only
            // displays state.
            phase.SuppressMultiValueControl = true;
            phase.ReadOnlyCalculator = () => true;
            phase.CreateCalcDepTo(phase).AddReason(Change.OnValueChange, Change.Error);
            // Resource keys exist for PHASE values 0 to 5 and 7.
            phase.EnumerationData = new EnumPropertyData(new Dictionary<IConvertible, string>()
            {
                { 0, "PHASE0" },
                { 1, "PHASE1" },
                { 2, "PHASE2" },
                { 3, "PHASE3" },
                { 4, "PHASE4" },
                { 5, "PHASE5" },
                { 7, "PHASE7" }
            },
            typeof(TContCPChartControlResources));

            // start tuning
            startTuning.DisplayName = new MultiLanguageString("StartTuningButtonDisplayName", typeof(TContCPChartControlResources));
            startTuning.ToolTip = GetToolTip("StartTuningButton", typeof(TContCPChartControlResources));

            // The start button re-evaluates on OneSidedLoad whenever TUN_ON, PHASE or the button
            // itself changes.
            startTuning.CreateCalcDepTo(tunOn).AddReason(Change.OnValueChange, Change.OneSidedLoad);
            startTuning.CreateCalcDepTo(startTuning).AddReason(Change.OnValueChange, Change.OneSidedLoad);
            startTuning.CreateCalcDepTo(phase).AddReason(Change.OnValueChange, Change.OneSidedLoad);

            startTuning.ReadOnlyCalculator = () => false;
            // Enabled only while monitoring, when TUN_ON is true and PHASE, converted with the
            // invariant culture, reads "1". Example: PHASE 1 with TUN_ON true enables start. PHASE
            // 2, or TUN_ON false, disables it.
            startTuning.EnableCalculator = () => IsMonitoring && phase.HasValue && (phase.Value.ToString(CultureInfo.InvariantCulture).Equals("1") && (tunOn.HasValue && (bool)tunOn.Value));
            startTuning.ReadOnlyCalculator = () => false;

            // stop tuning
            stopTuning.DisplayName = new MultiLanguageString("StopTuningButtonDisplayName", typeof(TContCPChartControlResources));
            stopTuning.ToolTip = GetToolTip("StopTuningButton", typeof(TContCPChartControlResources));

            stopTuning.CreateCalcDepTo(tunOn).AddReason(Change.OnValueChange, Change.OneSidedLoad);
            stopTuning.CreateCalcDepTo(phase).AddReason(Change.OnValueChange, Change.OneSidedLoad);
            stopTuning.CreateCalcDepTo(stopTuning).AddReason(Change.OnValueChange, Change.OneSidedLoad);

            stopTuning.ReadOnlyCalculator = () => false;
            // Stop is enabled online when TUN_ON is true and PHASE is neither "0" nor "1".
            // Example: PHASE 3 with TUN_ON true enables stop. Start needs PHASE "1" and stop
            // excludes it, so the two buttons are never enabled together.
            stopTuning.EnableCalculator = () => IsMonitoring && phase.HasValue && !phase.Value.ToString(CultureInfo.InvariantCulture).Equals("1") && !phase.Value.ToString(CultureInfo.InvariantCulture).Equals("0") && (tunOn.HasValue && (bool)tunOn.Value);
            stopTuning.ReadOnlyCalculator = () => false;

            // isTuning
            isTuning.CreateCalcDepTo(startTuning).AddReason(Change.OnValueChange, Change.Goal);
            isTuning.CreateCalcDepTo(stopTuning).AddReason(Change.OnValueChange, Change.Goal);
            // Offline the result is false. Online it is true only when start initiated the change,
            // and false for the stop button or any other initiator. isTuning therefore marks a
            // start press rather than holding a lasting state.
            isTuning.ValueCalculator = () =>
            {
                bool value = false;
                if (!(bool)IsMonitoring)
                {
                    return false;
                }
                if (startTuning.IsChangeInitiator)
                {
                    if (!(bool)IsMonitoring)
                    {
                        return false;
                    }
                    value = true;
                }
                if (stopTuning.IsChangeInitiator)
                {
                    value = false;
                }
                return value;
            };


            #region optimization general section
            // This button gates writing GAIN, TI, TD, D_F and PFAC_SP. It is created before those
            // parameters declare dependencies on it and is added to the public set after the
            // special section.
            VolatileProperty<bool> optimizationSendToCPUButton = new VolatileProperty<bool>(OptimizationGeneralEditor.SendOptimizationValuesToCPUButton, this, false);

            // PRate
            VolatileProperty<float> textBoxGain = new VolatileProperty<float>("textBoxGain", this);
            // textBoxGain edits GAIN. The same pattern of text box, online parameter and offline
            // start value repeats below for TI, TD, D_F and PFAC_SP.
            AddPublicProperty(textBoxGain);

            ITfpProperty gainOffline = GetPublicProperty("GAIN?StartValue");
            ITfpProperty gain = GetPublicProperty("GAIN" + ConstHelper.BindingOnline);

            // GAIN is recalculated only while monitoring and only when the optimization send
            // button initiated the change. Editing the text box alone does not change GAIN.
            gain.CreateCalcDepTo(optimizationSendToCPUButton).AddReason(Change.OnValueChange, Change.Goal).AddCondition(() => IsMonitoring && optimizationSendToCPUButton.IsChangeInitiator);
            gain.CreateCalcDepTo(textBoxGain).AddReason(Change.OnValueChange, Change.Goal).AddCondition(() => IsMonitoring && optimizationSendToCPUButton.IsChangeInitiator);
            // Returns KeepCurrentValue for any other initiator. On a send press it copies the text
            // box, or returns null when the box is empty. Example: 2.5 in the box and send pressed
            // online sets GAIN to 2.5.
            gain.ValueCalculator = () =>
            {
                if (!optimizationSendToCPUButton.IsChangeInitiator)
                {
                    return new KeepCurrentValue();
                }
                if ((optimizationSendToCPUButton.HasValue && optimizationSendToCPUButton.IsChangeInitiator && textBoxGain.HasValue))
                {
                    return textBoxGain.Value;
                }
                return null;
            };
            textBoxGain.DisplayName = new MultiLanguageString("PRateTextBoxDisplayName", typeof(TContCPChartControlResources));
            textBoxGain.ToolTip = GetToolTip("PRateTextBox", typeof(TContCPChartControlResources));

            // The box follows GAIN online only when GAIN itself is the change initiator, not when
            // GAIN was just written by the send button.
            textBoxGain.CreateCalcDepTo(gain).AddReason(Change.OnValueChange, Change.Goal).AddCondition(() => IsMonitoring && gain.IsChangeInitiator);
            textBoxGain.CreateCalcDepTo(gainOffline).AddReason(Change.OnValueChange, Change.Goal).AddCondition(() => !IsMonitoring);
            textBoxGain.CreateCalcDepTo(tunOn).AddReason(Change.OnValueChange, Change.BrowseOffline);
            textBoxGain.CreateCalcDepTo(IsMonitoring).AddReason(Change.OnValueChange, Change.Goal).AddCondition(() => !IsMonitoring);

            // Offline with a start value, the box shows it. Otherwise it shows the online GAIN, or
            // keeps its content when there is none.
            textBoxGain.ValueCalculator = () =>
            {
                if (!IsMonitoring && gainOffline.HasValue)
                {
                    return gainOffline.Value;
                }
                else if (gain.HasValue)
                {
                    return gain.Value;
                }
                else
                {
                    return new KeepCurrentValue();
                }
            };
            textBoxGain.CreateCalcDepTo(IsMonitoring).AddReason(Change.OnValueChange, Change.ReloadResult);
            // Read-only offline and while TUN_ON is true. Online, the box is editable when TUN_ON
            // is false or has no value.
            textBoxGain.ReadOnlyCalculator = () => !(bool)IsMonitoring 
                                                   || (tunOn.HasValue && (bool)tunOn.Value);
            textBoxGain.EnableCalculator = () => true;
            // textBoxTi
            VolatileProperty<float> textBoxTi = new VolatileProperty<float>("textBoxTi", this);
            AddPublicProperty(textBoxTi);
            ITfpProperty tiOffline = GetPublicProperty("TI?StartValue");
            ITfpProperty ti = GetPublicProperty("TI" + ConstHelper.BindingOnline);

            ti.CreateCalcDepTo(optimizationSendToCPUButton).AddReason(Change.OnValueChange, Change.Goal).AddCondition(() => IsMonitoring && optimizationSendToCPUButton.IsChangeInitiator);
            ti.CreateCalcDepTo(textBoxTi).AddReason(Change.OnValueChange, Change.Goal).AddCondition(() => IsMonitoring && optimizationSendToCPUButton.IsChangeInitiator);
            ti.ValueCalculator = () =>
            {
                if (!optimizationSendToCPUButton.IsChangeInitiator)
                {
                    return new KeepCurrentValue();
                }
                if ((optimizationSendToCPUButton.HasValue && optimizationSendToCPUButton.IsChangeInitiator && textBoxTi.HasValue))
                {
                    return textBoxTi.Value;
                }
                return null;
            };
            textBoxTi.DisplayName = new MultiLanguageString("IRateTextBoxDisplayName", typeof(TContCPChartControlResources));
            textBoxTi.ToolTip = GetToolTip("IRateTextBox", typeof(TContCPChartControlResources));
            textBoxTi.DisplayUnit = Time.Second;
            // TI is shown in seconds and may not go below the constant property named "C 0.000 s".
            textBoxTi.SetLowerLimit(GetPublicProperty("C 0.000 s"));
            textBoxTi.CreateCalcDepTo(ti).AddReason(Change.OnValueChange, Change.Goal).AddCondition(() => IsMonitoring && ti.IsChangeInitiator);
            textBoxTi.CreateCalcDepTo(tiOffline).AddReason(Change.OnValueChange, Change.Goal).AddCondition(() => !IsMonitoring);
            textBoxTi.CreateCalcDepTo(IsMonitoring).AddReason(Change.OnValueChange, Change.Goal).AddCondition(() => !IsMonitoring);

            textBoxTi.ValueCalculator = () =>
            {
                if (!IsMonitoring && tiOffline.HasValue)
                {
                    return tiOffline.Value;
                }
                else if (ti.HasValue)
                {
                    return ti.Value;
                }
                else
                {
                    return new KeepCurrentValue();
                }
            };
            textBoxTi.CreateCalcDepTo(IsMonitoring).AddReason(Change.OnValueChange, Change.ReloadResult);
            textBoxTi.CreateCalcDepTo(tunOn).AddReason(Change.OnValueChange, Change.BrowseOffline);
            // TI follows the same read-only rule as the gain box: locked offline and while TUN_ON
            // is true.
            textBoxTi.ReadOnlyCalculator = () => !(bool)IsMonitoring 
                                                  || (tunOn.HasValue && (bool)tunOn.Value);
            textBoxTi.EnableCalculator = () => true;



            // textBoxTd
            VolatileProperty<float> textBoxTd = new VolatileProperty<float>("textBoxTd", this);
            AddPublicProperty(textBoxTd);

            ITfpProperty tdOffline = GetPublicProperty("TD?StartValue");
            ITfpProperty td = GetPublicProperty("TD" + ConstHelper.BindingOnline);

            td.CreateCalcDepTo(optimizationSendToCPUButton).AddReason(Change.OnValueChange, Change.Goal).AddCondition(() => IsMonitoring && optimizationSendToCPUButton.IsChangeInitiator);
            td.CreateCalcDepTo(textBoxTd).AddReason(Change.OnValueChange, Change.Goal).AddCondition(() => IsMonitoring && optimizationSendToCPUButton.IsChangeInitiator);
            td.ValueCalculator = () =>
            {
                if (!optimizationSendToCPUButton.IsChangeInitiator)
                {
                    return new KeepCurrentValue();
                }
                if ((optimizationSendToCPUButton.HasValue && optimizationSendToCPUButton.IsChangeInitiator && textBoxTd.HasValue))
                {
                    return textBoxTd.Value;
                }
                return null;
            };
            textBoxTd.DisplayName = new MultiLanguageString("DRateTextBoxDisplayName", typeof(TContCPChartControlResources));
            textBoxTd.ToolTip = GetToolTip("DRateTextBox", typeof(TContCPChartControlResources));
            textBoxTd.DisplayUnit = Time.Second;
            // TD uses the same seconds unit and the same "C 0.000 s" lower limit as TI.
            textBoxTd.SetLowerLimit(GetPublicProperty("C 0.000 s"));
            textBoxTd.CreateCalcDepTo(td).AddReason(Change.OnValueChange, Change.Goal).AddCondition(() => IsMonitoring && td.IsChangeInitiator);
            textBoxTd.CreateCalcDepTo(tdOffline).AddReason(Change.OnValueChange, Change.Goal).AddCondition(() => !IsMonitoring);
            textBoxTd.CreateCalcDepTo(IsMonitoring).AddReason(Change.OnValueChange, Change.Goal).AddCondition(() => !IsMonitoring);
            textBoxTd.ValueCalculator = () =>
            {
                if (!IsMonitoring && tdOffline.HasValue)
                {
                    return tdOffline.Value;
                }
                else if (td.HasValue)
                {
                    return td.Value;
                }
                else
                {
                    return new KeepCurrentValue();
                }
            };
            textBoxTd.CreateCalcDepTo(IsMonitoring).AddReason(Change.OnValueChange, Change.ReloadResult);
            textBoxTd.CreateCalcDepTo(tunOn).AddReason(Change.OnValueChange, Change.BrowseOffline);
            // The derivative-time box is locked offline and while TUN_ON is true, like the other
            // optimization boxes.
            textBoxTd.ReadOnlyCalculator = () => !(bool)IsMonitoring 
                                                  || (tunOn.HasValue && (bool)tunOn.Value);
            textBoxTd.EnableCalculator = () => true;


            // textBoxDf
            VolatileProperty<float> textBoxDf = new VolatileProperty<float>("textBoxDf", this);
            AddPublicProperty(textBoxDf);

            ITfpProperty dfOffline = GetPublicProperty("D_F?StartValue");
            ITfpProperty df = GetPublicProperty("D_F" + ConstHelper.BindingOnline);

            df.CreateCalcDepTo(optimizationSendToCPUButton).AddReason(Change.OnValueChange, Change.Goal).AddCondition(() => IsMonitoring && optimizationSendToCPUButton.IsChangeInitiator);
            df.CreateCalcDepTo(textBoxDf).AddReason(Change.OnValueChange, Change.Goal).AddCondition(() => IsMonitoring && optimizationSendToCPUButton.IsChangeInitiator);
            df.ValueCalculator = () =>
            {
                if (!optimizationSendToCPUButton.IsChangeInitiator)
                {
                    return new KeepCurrentValue();
                }
                if ((optimizationSendToCPUButton.HasValue && optimizationSendToCPUButton.IsChangeInitiator && textBoxDf.HasValue))
                {
                    return textBoxDf.Value;
                }
                return null;
            };
            textBoxDf.DisplayName = new MultiLanguageString("DerivativeDelayTextBoxDisplayName", typeof(TContCPChartControlResources));
            textBoxDf.ToolTip = GetToolTip("DerivativeDelayTextBox", typeof(TContCPChartControlResources));
            // The box follows D_F online only when D_F initiated the change, and follows the start
            // value offline.
            textBoxDf.CreateCalcDepTo(df).AddReason(Change.OnValueChange, Change.Goal).AddCondition(() => IsMonitoring && df.IsChangeInitiator);
            textBoxDf.CreateCalcDepTo(dfOffline).AddReason(Change.OnValueChange, Change.Goal).AddCondition(() => !IsMonitoring);
            textBoxDf.CreateCalcDepTo(IsMonitoring).AddReason(Change.OnValueChange, Change.Goal).AddCondition(() => !IsMonitoring);
            textBoxDf.ValueCalculator = () =>
            {
                if (!IsMonitoring && dfOffline.HasValue)
                {
                    return dfOffline.Value;
                }
                else if (df.HasValue)
                {
                    return df.Value;
                }
                else
                {
                    return new KeepCurrentValue();
                }
            };
            textBoxDf.CreateCalcDepTo(IsMonitoring).AddReason(Change.OnValueChange, Change.ReloadResult);
            textBoxDf.CreateCalcDepTo(tunOn).AddReason(Change.OnValueChange, Change.BrowseOffline);
            textBoxDf.ReadOnlyCalculator = () => !(bool)IsMonitoring 
                                                  || (tunOn.HasValue && (bool)tunOn.Value);
            textBoxDf.EnableCalculator = () => true;
            #endregion

            #region optimization special section

            // Bounds the commissioning weighting-factor box to the range 0 to 1. These constants
            // are separate from the "C 1.0" constant that limits PFAC_SP in the configuration
            // dialog.
            ToConstantProperty<float> pfacSpLowerLimitSpecialSection = new ToConstantProperty<float>("PfacSpLowerLimit", this, 0f);
            ToConstantProperty<float> pfacSpUpperLimitSpecialSection = new ToConstantProperty<float>("PfacSpUpperLimit", this, 1.0f);

            AddPublicProperty(pfacSpLowerLimitSpecialSection);
            AddPublicProperty(pfacSpUpperLimitSpecialSection);

            // textBoxPfacSp
            VolatileProperty<float> textBoxPfacSp = new VolatileProperty<float>("textBoxPfacSp", this);
            AddPublicProperty(textBoxPfacSp);

            ITfpProperty pfacSpOffline = GetPublicProperty("PFAC_SP?StartValue");
            ITfpProperty pfacSp = GetPublicProperty("PFAC_SP" + ConstHelper.BindingOnline);

            pfacSp.CreateCalcDepTo(optimizationSendToCPUButton).AddReason(Change.OnValueChange, Change.Goal).AddCondition(() => IsMonitoring && optimizationSendToCPUButton.IsChangeInitiator);
            pfacSp.CreateCalcDepTo(textBoxPfacSp).AddReason(Change.OnValueChange, Change.Goal).AddCondition(() => IsMonitoring && optimizationSendToCPUButton.IsChangeInitiator);
            pfacSp.ValueCalculator = () =>
            {
                if (!optimizationSendToCPUButton.IsChangeInitiator)
                {
                    return new KeepCurrentValue();
                }
                if ((optimizationSendToCPUButton.HasValue && optimizationSendToCPUButton.IsChangeInitiator && textBoxPfacSp.HasValue))
                {
                    return textBoxPfacSp.Value;
                }
                return null;
            };
            textBoxPfacSp.DisplayName = new MultiLanguageString("WeightingFactorTextBoxDisplayName", typeof(TContCPChartControlResources));
            textBoxPfacSp.ToolTip = GetToolTip("WeightingFactorTextBox", typeof(TContCPChartControlResources));

            // Both limits are constant properties, so the box range stays at 0 to 1 whatever
            // PFAC_SP holds.
            textBoxPfacSp.SetLimits(pfacSpLowerLimitSpecialSection, pfacSpUpperLimitSpecialSection);

            textBoxPfacSp.CreateCalcDepTo(pfacSp).AddReason(Change.OnValueChange, Change.Goal).AddCondition(() => IsMonitoring && pfacSp.IsChangeInitiator);
            textBoxPfacSp.CreateCalcDepTo(pfacSpOffline).AddReason(Change.OnValueChange, Change.Goal).AddCondition(() => !IsMonitoring);
            textBoxPfacSp.CreateCalcDepTo(IsMonitoring).AddReason(Change.OnValueChange, Change.Goal).AddCondition(() => !IsMonitoring);
            textBoxPfacSp.ValueCalculator = () =>
            {
                if (!IsMonitoring && pfacSpOffline.HasValue)
                {
                    return pfacSpOffline.Value;
                }
                else if (pfacSp.HasValue)
                {
                    return pfacSp.Value;
                }
                else
                {
                    return new KeepCurrentValue();
                }
            };
            textBoxPfacSp.CreateCalcDepTo(IsMonitoring).AddReason(Change.OnValueChange, Change.ReloadResult);
            textBoxPfacSp.CreateCalcDepTo(tunOn).AddReason(Change.OnValueChange, Change.BrowseOffline);
            textBoxPfacSp.ReadOnlyCalculator = () => !(bool)IsMonitoring 
                                                     || (tunOn.HasValue && (bool)tunOn.Value);
            textBoxPfacSp.EnableCalculator = () => true;

            // optimization send to CPU button
            optimizationSendToCPUButton.DisplayName = new MultiLanguageString("SendOptimizationValuesToCPUButtonDisplayName", typeof(TContCPChartControlResources));
            optimizationSendToCPUButton.ToolTip = GetToolTip("SendOptimizationValuesToCPUButton", typeof(TContCPChartControlResources));
            // Each of the five boxes triggers OneSidedLoad with Change.OnValue instead of
            // OnValueChange, and monitoring triggers it with OnValueChange. The enabled state is
            // therefore re-evaluated as input is entered and when the connection state changes.
            optimizationSendToCPUButton.CreateCalcDepTo(textBoxTi).AddReason(Change.OnValue, Change.OneSidedLoad);
            optimizationSendToCPUButton.CreateCalcDepTo(textBoxGain).AddReason(Change.OnValue, Change.OneSidedLoad);
            optimizationSendToCPUButton.CreateCalcDepTo(textBoxTd).AddReason(Change.OnValue, Change.OneSidedLoad);
            optimizationSendToCPUButton.CreateCalcDepTo(textBoxDf).AddReason(Change.OnValue, Change.OneSidedLoad);
            optimizationSendToCPUButton.CreateCalcDepTo(textBoxPfacSp).AddReason(Change.OnValue, Change.OneSidedLoad);
            optimizationSendToCPUButton.CreateCalcDepTo(IsMonitoring).AddReason(Change.OnValueChange, Change.OneSidedLoad);
            optimizationSendToCPUButton.ReadOnlyCalculator = () => false;
            // Enabled only when all five boxes hold values and none is erroneous, and then only
            // while monitoring. Example: leaving TI empty keeps the button disabled even online.
            optimizationSendToCPUButton.EnableCalculator = () => !(bool)textBoxTi.IsErroneous
                                                                           && !(bool)textBoxGain.IsErroneous
                                                                           && !(bool)textBoxTd.IsErroneous
                                                                           && !(bool)textBoxDf.IsErroneous
                                                                           && !(bool)textBoxPfacSp.IsErroneous
                                                                           && textBoxTi.HasValue
                                                                           && textBoxGain.HasValue
                                                                           && textBoxTd.HasValue
                                                                           && textBoxDf.HasValue
                                                                           && textBoxPfacSp.HasValue
                                                                           ? (bool)IsMonitoring : false;

            AddPublicProperty(optimizationSendToCPUButton);
            #endregion // optimization special section

            #region current values editing group
            // MAN_ON uses the "ManualOutputCheckBox" dialog name. No value calculator is set for
            // it here; only its enabled and read-only state are computed.
            ToConfigurationProperty<bool> manOn = GetToConfigurationProperty<bool>("MAN_ON", "ManualOutputCheckBox", typeof(TContCPChartControlResources));
            manOn.SuppressMultiValueControl = true;

            manOn.CreateCalcDepTo(tunOnVolatile).AddReason(Change.OnValueChange, Change.OneSidedLoad);
            manOn.CreateCalcDepTo(IsMonitoring).AddReason(Change.OnValueChange, Change.OneSidedLoad);

            manOn.ReadOnlyCalculator = () => false;
            // The manual output check box can be used only online with tuning mode 0. Modes 1 and
            // 2, or a missing mode, disable it.
            manOn.EnableCalculator = () => IsMonitoring && (tunOnVolatile.HasValue && tunOnVolatile.Value == 0);

            VolatileProperty<float> textBoxMan = new VolatileProperty<float>("textBoxMan", this);
            AddPublicProperty(textBoxMan);

            ITfpProperty manOffline = GetPublicProperty("MAN?StartValue");
            ITfpProperty man = GetPublicProperty("MAN" + ConstHelper.BindingOnline);
            // ForceUsage is set on MAN, and later on LMN and PV, in the same way as on SP_INT
            // above.
            man.ForceUsage = true;
            // MAN is recalculated only while monitoring and only when the send-current-values
            // button initiated the change.
            man.CreateCalcDepTo(currentValuesSendToCpuButton).AddReason(Change.OnValueChange, Change.Goal).AddCondition(() => IsMonitoring && currentValuesSendToCpuButton.IsChangeInitiator);
            man.CreateCalcDepTo(textBoxMan).AddReason(Change.OnValueChange, Change.Goal).AddCondition(() => IsMonitoring && currentValuesSendToCpuButton.IsChangeInitiator);
            // When the send button did not initiate the change and MAN_ON holds a value other than
            // false, MAN keeps its value. When the button did, MAN takes the text box value.
            // Example: 40.0 typed and sent sets MAN to 40.0.
            man.ValueCalculator = () =>
            {
                if (!currentValuesSendToCpuButton.IsChangeInitiator && manOn.HasValue && !manOn.Value.Equals(false))
                {
                    return new KeepCurrentValue();
                }
                if ((currentValuesSendToCpuButton.HasValue && currentValuesSendToCpuButton.IsChangeInitiator && textBoxMan.HasValue))
                {
                    return textBoxMan.Value;
                }
                return null;
            };

            textBoxMan.DisplayName = new MultiLanguageString("ManOutputLabelDisplayName", typeof(TContCPChartControlResources));
            // The manual value is bounded by LMN_LLM and LMN_HLM through their on/offline
            // bindings. These are the same two parameters that are set up as limits in the
            // manipulated value group of the configuration.
            textBoxMan.SetLimits(GetPublicProperty("LMN_LLM" + ConstHelper.BindingOnOffline), GetPublicProperty("LMN_HLM" + ConstHelper.BindingOnOffline));
            textBoxMan.ToolTip = GetToolTip("MANTextBox", typeof(TContCPChartControlResources));
            // The box refreshes from MAN except when the send button caused the change, and
            // refreshes from the start value offline.
            textBoxMan.CreateCalcDepTo(man).AddReason(Change.OnValueChange, Change.Goal).AddCondition(() => !currentValuesSendToCpuButton.IsChangeInitiator);
            textBoxMan.CreateCalcDepTo(manOffline).AddReason(Change.OnValueChange, Change.Goal).AddCondition(() => !IsMonitoring);
            textBoxMan.CreateCalcDepTo(IsMonitoring).AddReason(Change.OnValueChange, Change.Goal).AddCondition(() => !IsMonitoring);
            // A MAN_ON change always re-evaluates browsability. Through the second dependency it
            // re-evaluates the value only while monitoring.
            textBoxMan.CreateCalcDepTo(manOn).AddReason(Change.OnValueChange, Change.Browsable);

            textBoxMan.CreateCalcDepTo(manOn).AddReason(Change.OnValueChange, Change.Goal).AddCondition(() => IsMonitoring);

            // Offline, the box shows the start value. Online, it shows MAN only while MAN_ON is
            // true; with MAN_ON false or missing, it keeps what it held.
            textBoxMan.ValueCalculator = () =>
            {
                if (!IsMonitoring && manOffline.HasValue)
                {
                    return manOffline.Value;
                }
                else if (manOn.HasValue && manOn.Value.Equals(true) && man.HasValue)
                {
                    return man.Value;
                }
                return new KeepCurrentValue();
            };
            // The MAN box is browsable only when MAN_ON is true, and the LMN box only when MAN_ON
            // is false or missing. When MAN_ON has a value, exactly one of the two is shown.
            textBoxMan.BrowsableCalculator = () => manOn.HasValue && manOn.Value;

            textBoxMan.CreateCalcDepTo(IsMonitoring).AddReason(Change.OnValueChange, Change.BrowseOffline);
            textBoxMan.CreateCalcDepTo(tunOnVolatile).AddReason(Change.OnValueChange, Change.BrowseOffline);
            // Editable only online with mode 0. A missing mode makes the box read-only.
            textBoxMan.ReadOnlyCalculator = () => !IsMonitoring || !tunOnVolatile.HasValue || tunOnVolatile.Value != 0;
            textBoxMan.EnableCalculator = () => true;

            VolatileProperty<float> textBoxLmn = new VolatileProperty<float>("textBoxLmn", this);
            AddPublicProperty(textBoxLmn);

            ITfpProperty lmnOffline = GetPublicProperty("LMN?StartValue");
            ITfpProperty lmn = GetPublicProperty("LMN" + ConstHelper.BindingOnline);
            lmn.ForceUsage = true;

            textBoxLmn.DisplayName = new MultiLanguageString("OutputLabelDisplayName", typeof(TContCPChartControlResources));
            textBoxLmn.ToolTip = GetToolTip("LMNTextBox", typeof(TContCPChartControlResources));
            // The output box follows LMN while monitoring and the LMN start value offline.
            textBoxLmn.CreateCalcDepTo(lmn).AddReason(Change.OnValueChange, Change.Goal).AddCondition(() => IsMonitoring);
            textBoxLmn.CreateCalcDepTo(lmnOffline).AddReason(Change.OnValueChange, Change.Goal).AddCondition(() => !IsMonitoring);
            textBoxLmn.CreateCalcDepTo(IsMonitoring).AddReason(Change.OnValueChange, Change.Goal).AddCondition(() => !IsMonitoring);
            textBoxLmn.CreateCalcDepTo(manOn).AddReason(Change.OnValueChange, Change.Browsable);

            textBoxLmn.BrowsableCalculator = () => !manOn.HasValue || !manOn.Value;

            textBoxLmn.ValueCalculator = () =>
            {
                if (!IsMonitoring && lmnOffline.HasValue)
                {
                    return lmnOffline.Value;
                }
                else if (lmn.HasValue)
                {
                    return lmn.Value;
                }
                else
                {
                    return new KeepCurrentValue();
                }
            };
            textBoxLmn.CreateCalcDepTo(IsMonitoring).AddReason(Change.OnValueChange, Change.ReloadResult);

            // The output box is always read-only, and no calculator here writes LMN.
            textBoxLmn.ReadOnlyCalculator = () => true;
            textBoxLmn.EnableCalculator = () => true;


            // SP_ON is a volatile check box that defaults to false. It decides whether the send
            // button writes SP_INT and whether textBoxSpInt is editable.
            VolatileProperty<bool> spOn = new VolatileProperty<bool>("SP_ON", this, false);
            spOn.DisplayName = new MultiLanguageString("ManualSetpointCheckBoxDisplayName", typeof(TContCPChartControlResources));
            spOn.ToolTip = GetToolTip("ManualSetpointCheckBox", typeof(TContCPChartControlResources));
            // Re-evaluated when MAN_ON reloads, so this box is read-only and enabled exactly when
            // MAN_ON is. If MAN_ON has no value, it is neither read-only nor enabled.
            spOn.CreateCalcDepTo(manOn).AddReason(Change.ReloadResult, Change.ReloadResult);


            spOn.ReadOnlyCalculator = () => manOn.HasValue && manOn.ReadOnly;
            spOn.EnableCalculator = () => manOn.HasValue && manOn.Enable;
            AddPublicProperty(spOn);


            // This is the second setpoint box, in the current-values group. textBoxMspInt feeds
            // SP_INT on start tuning, and this box feeds it on send.
            VolatileProperty<float> textBoxSpInt = new VolatileProperty<float>("textBoxSpInt", this);
            AddPublicProperty(textBoxSpInt);

            // The send button, this box and SP_ON take effect only when send initiated the change.
            // The start button and the mode combo box trigger SP_INT whenever monitoring.
            spInt.CreateCalcDepTo(currentValuesSendToCpuButton).AddReason(Change.OnValueChange, Change.Goal).AddCondition(() => IsMonitoring && currentValuesSendToCpuButton.IsChangeInitiator);
            spInt.CreateCalcDepTo(textBoxSpInt).AddReason(Change.OnValueChange, Change.Goal).AddCondition(() => IsMonitoring && currentValuesSendToCpuButton.IsChangeInitiator);
            spInt.CreateCalcDepTo(startTuning).AddReason(Change.OnValueChange, Change.Goal).AddCondition(() => IsMonitoring);
            spInt.CreateCalcDepTo(tunOnVolatile).AddReason(Change.OnValueChange, Change.Goal).AddCondition(() => IsMonitoring);
            spInt.CreateCalcDepTo(spOn).AddReason(Change.OnValueChange, Change.Goal).AddCondition(() => IsMonitoring && currentValuesSendToCpuButton.IsChangeInitiator);
            spInt.ValueCalculator = () =>
            {
                // Only two cases pass this guard: start pressed with mode 1, or send pressed with
                // SP_ON checked. Every other change returns KeepCurrentValue.
                if ((!startTuning.IsChangeInitiator || !tunOnVolatile.HasValue || !tunOnVolatile.Value.Equals(1)) && (!currentValuesSendToCpuButton.IsChangeInitiator || !spOn.HasValue || !spOn.Value))
                {
                    return new KeepCurrentValue();
                }
                // The start branch wins when start is the initiator and the tuning box has a
                // value. Example: mode 1, textBoxMspInt 50.0 and start pressed sets SP_INT to
                // 50.0. The send branch copies textBoxSpInt, or returns null when that box is
                // empty.
                if ((startTuning.IsChangeInitiator && textBoxMspInt.HasValue))
                {
                    return textBoxMspInt.Value;
                }
                else if (!currentValuesSendToCpuButton.IsChangeInitiator)
                {
                    return new KeepCurrentValue();
                }
                else if (currentValuesSendToCpuButton.IsChangeInitiator && textBoxSpInt.HasValue)
                {
                    return textBoxSpInt.Value;
                }
                else
                {
                    return null;
                }
            };

            textBoxSpInt.DisplayName = new MultiLanguageString("SetPointTextBoxDisplayName", typeof(TContCPChartControlResources));
            textBoxSpInt.ToolTip = GetToolTip("SetPointTextBox", typeof(TContCPChartControlResources));
            textBoxSpInt.CreateCalcDepTo(spOn).AddReason(Change.OnValueChange, Change.BrowseOffline);
            textBoxSpInt.CreateCalcDepTo(tunOnVolatile).AddReason(Change.OnValueChange, Change.BrowseOffline);
            // The same exclusions as for textBoxMspInt: SP_INT changes driven by the send button
            // or by start tuning do not recalculate this box.
            textBoxSpInt.CreateCalcDepTo(spInt).AddReason(Change.OnValueChange, Change.Goal).AddPathExclude(currentValuesSendToCpuButton).AddPathExclude(startTuning);
            textBoxSpInt.CreateCalcDepTo(spIntOffline).AddReason(Change.OnValueChange, Change.Goal).AddCondition(() => !IsMonitoring);
            textBoxSpInt.CreateCalcDepTo(IsMonitoring).AddReason(Change.OnValueChange, Change.Goal).AddCondition(() => !IsMonitoring);
            textBoxSpInt.ValueCalculator = () =>
            {
                if ((bool)IsMonitoring && spInt.HasValue)
                {
                    return spInt.Value;
                }
                if (!(bool)IsMonitoring && spIntOffline.HasValue)
                {
                    return spIntOffline.Value;
                }
                return new KeepCurrentValue();
            };

            textBoxSpInt.CreateCalcDepTo(IsMonitoring).AddReason(Change.OnValueChange, Change.ReloadResult);

            // Editable only when SP_ON is checked, monitoring is on and the mode is 0. A missing
            // SP_ON or mode makes the box read-only.
            textBoxSpInt.ReadOnlyCalculator = () => !(spOn.HasValue
                                                    && spOn.Value
                                                    && IsMonitoring
                                                    && tunOnVolatile.HasValue
                                                    && tunOnVolatile.Value == 0
                                                  );
            textBoxSpInt.EnableCalculator = () => true;

            VolatileProperty<float> textBoxPv = new VolatileProperty<float>("textBoxPv", this);
            AddPublicProperty(textBoxPv);

            ITfpProperty pv = GetPublicProperty(ProcessValue + ConstHelper.BindingOnline);
            pv.ForceUsage = true;

            ITfpProperty pvOffline = GetPublicProperty(ProcessValue + "?StartValue");

            textBoxPv.DisplayName = new MultiLanguageString("InputTextBoxDisplayName", typeof(TContCPChartControlResources));
            textBoxPv.ToolTip = GetToolTip("InputTextBox", typeof(TContCPChartControlResources));
            // The process value box follows PV online only when PV itself initiated the change,
            // and follows the PV start value offline.
            textBoxPv.CreateCalcDepTo(pv).AddReason(Change.OnValueChange, Change.Goal).AddCondition(() => IsMonitoring && pv.IsChangeInitiator);
            textBoxPv.CreateCalcDepTo(pvOffline).AddReason(Change.OnValueChange, Change.Goal).AddCondition(() => !IsMonitoring);
            textBoxPv.CreateCalcDepTo(IsMonitoring).AddReason(Change.OnValueChange, Change.Goal).AddCondition(() => !IsMonitoring);
            textBoxPv.ValueCalculator = () =>
            {
                if (!IsMonitoring && pvOffline.HasValue)
                {
                    return pvOffline.Value;
                }
                else if (pv.HasValue)
                {
                    return pv.Value;
                }
                else
                {
                    return new KeepCurrentValue();
                }
            };
            textBoxPv.CreateCalcDepTo(IsMonitoring).AddReason(Change.OnValueChange, Change.ReloadResult);

            // The process value box is always read-only.
            textBoxPv.ReadOnlyCalculator = () => true;
            textBoxPv.EnableCalculator = () => true;


            currentValuesSendToCpuButton.ToolTip = GetToolTip("SendCurrentValuesToCPUButton", typeof(TContCPChartControlResources));
            currentValuesSendToCpuButton.CreateCalcDepTo(spOn).AddReason(Change.OnValueChange, Change.OneSidedLoad);
            currentValuesSendToCpuButton.CreateCalcDepTo(manOn).AddReason(Change.OnValueChange, Change.OneSidedLoad);
            // For the two edit boxes, a change in error state, not in value, re-evaluates whether
            // the send button is enabled.
            currentValuesSendToCpuButton.CreateCalcDepTo(textBoxSpInt).AddReason(Change.OnErrorChange, Change.OneSidedLoad);
            currentValuesSendToCpuButton.CreateCalcDepTo(textBoxMan).AddReason(Change.OnErrorChange, Change.OneSidedLoad);
            currentValuesSendToCpuButton.CreateCalcDepTo(IsMonitoring).AddReason(Change.OnValueChange, Change.OneSidedLoad);
            currentValuesSendToCpuButton.ReadOnlyCalculator = () => false;
            // Online, with both check boxes holding values, the button needs at least one of SP_ON
            // and MAN_ON checked, and each checked one needs a non-erroneous box. Example: SP_ON
            // true, MAN_ON false and a valid setpoint enable the button even if the MAN box is
            // erroneous. Both unchecked, or offline, disable it.
            currentValuesSendToCpuButton.EnableCalculator = () => IsMonitoring
                                                                  && spOn.HasValue
                                                                  && manOn.HasValue
                                                                    ? (!(bool)textBoxSpInt.IsErroneous || !spOn.Value)
                                                                        && (!(bool)textBoxMan.IsErroneous || !manOn.Value)
                                                                        && (spOn.Value || manOn.Value)
                                                                    : false;
            #endregion //current values editing group

            AddPublicProperty(currentValuesSendToCpuButton);
        }
        #endregion

        #region Object Traces

        /// <summary>
        /// Sets the "HeaderViewState" public property through an explicit IPropertyAdapter cast.
        /// The cast throws if that property does not implement the interface.
        /// </summary>
        private void SetTraceButtonState(bool viewState)
        {
            IPropertyAdapter traceActiveFB = (IPropertyAdapter)GetPublicProperty("HeaderViewState");
            traceActiveFB.PropertyValue = viewState;
        }

        /// <summary>
        /// View is about to go away; switches the header view state off.
        /// </summary>
        internal override void ViewClosed()
        {
            // close tracing
            SetTraceButtonState(false);

            // The header state is switched off before the base class handles the close.
            base.ViewClosed();
        }

        /// <summary>
        /// View is loaded; switches the header view state on.
        /// </summary>
        internal override void ViewLoad()
        {
            SetTraceButtonState(true);

            // The header state is switched on before the base class load runs.
            base.ViewLoad();
        }

        /// <summary>
        /// Initializes the trace presenter logic from CreateRecordSignalXml first and then calls
        /// ConfigureSignals, both inherited, in that order.
        /// </summary>
        public override void ConfigTracing()
        {
            // configure tracing
            GetTracing().InitializeTracePresenterLogic(CreateRecordSignalXml());
            ConfigureSignals();
        }
        #endregion

        #region IExpertList Member

        /// <summary>
        /// Every core object is accepted.
        /// </summary>
        public bool IsSupported(ICoreObject coreObject)
        {
            return true;
        }

        /// <summary>
        /// Forwards to the inherited implementation so that it is exposed for IExpertList.
        /// </summary>
        public MultiLanguageString GetColumnHeaderToolTip(string columnHeader)
        {
            return base.GetColumnHeaderToolTip(columnHeader);
        }

        public MultiLanguageString GetColumnHeaderHelpId(string columnHeader)
        {
            return base.GetColumnHeaderHelpId(columnHeader);
        }

        /// <summary>
        /// Both arguments are ignored. The result comes from the inherited parameterless overload,
        /// which is not told which property was asked for.
        /// </summary>
        public Siemens.Automation.Basics.MultiLanguageString GetParameterToolTip(Siemens.Welrator.Tech.Framework.Property.ITfpProperty pa, Siemens.Welrator.Tech.Framework.Domain.DomainClass domainClass)
        {
            return GetParameterToolTip();
        }

        /// <summary>
        /// Like the tooltip, the help id ignores both arguments and uses the parameterless
        /// overload.
        /// </summary>
        public Siemens.Automation.Basics.MultiLanguageString GetParameterHelpId(Siemens.Welrator.Tech.Framework.Property.ITfpProperty pa, Siemens.Welrator.Tech.Framework.Domain.DomainClass domainClass)
        {
            return GetParameterHelpId();
        }

        public IList<string> GetFunctionalViewIds(ICoreObject coreObject)
        {
            // Returns the same single view id for any coreObject; the id string names a ContC
            // commissioning control.
            return new List<string> { "Siemens.Welrator.Tech.PIDClassic.FB.ContC.Commissioning.CompositeControl" };
        }

        public IList<string> GetFunctionalViewProperties(ICoreObject coreObject, string viewId)
        {
            // The list does not depend on viewId. MAN_ON uses the configuration binding and the
            // rest use the online one. PV and LMN come from the name fields, while SP_INT is
            // spelled out even though Setpoint holds the same text.
            return new List<string>()
            {
                "TUN_DLMN" + ConstHelper.BindingOnline,

                //Phase
                "PHASE" + ConstHelper.BindingOnline,

                //Optimization
                "GAIN" + ConstHelper.BindingOnline,
                "TI" + ConstHelper.BindingOnline,
                "TD" + ConstHelper.BindingOnline,
                "D_F" + ConstHelper.BindingOnline,
                "PFAC_SP" + ConstHelper.BindingOnline,

                //CurrentValues
                "SP_INT" + ConstHelper.BindingOnline,
                ProcessValue + ConstHelper.BindingOnline,
                ManipulatedValue + ConstHelper.BindingOnline,
                "MAN_ON" + ConstHelper.BindingConfiguration,
                "MAN" + ConstHelper.BindingOnline
            };
        }

        public bool IsAutomaticConfigurationDataBinding(ICoreObject coreObject)
        {
            return true;
        }
        #endregion

        #region Expert view creation

        /// <summary>
        /// Does nothing after list creation; all reordering happens in OnHierarchyCreated.
        /// </summary>
        public void OnExpertListCreated(ICoreObject coreObject, IExlGridDataSource dataSource)
        {
        }

        public void OnHierarchyCreated(string hierarchyIdentifier, ICoreObject coreObject, IExlGridDataSource dataSource)
        {
            // Only the "Functional View" hierarchy with a non-null data source is reordered;
            // anything else returns at once.
            if (hierarchyIdentifier != "Functional View" || dataSource == null) return;

            // Move TUN_DLMN before TUN_ON
            MoveProperty(dataSource, "TUN_DLMN" + ConstHelper.BindingOnline, "TUN_ON" + ConstHelper.BindingOnline, -1);
            // TUN_ON is then moved relative to TUN_ST with offset +1, the opposite direction of
            // the -1 used for TUN_DLMN.
            MoveProperty(dataSource, "TUN_ON" + ConstHelper.BindingOnline, "TUN_ST" + ConstHelper.BindingOnline, +1);

            // DISV is grouped under PV, and the "_PER" variant of the manipulated value under LMN.
            MoveProperties(dataSource, ProcessValue + ConstHelper.BindingOnline, new string[] { "DISV" + ConstHelper.BindingOnline });
            MoveProperties(dataSource, ManipulatedValue + ConstHelper.BindingOnline, new string[] { ManipulatedValue + "_PER" + ConstHelper.BindingOnline });
        }
        #endregion

        #region Configuration dialog setup
        /// <summary>
        /// Resource types for each group are found by name from DialogResourceNamespace plus
        /// ToDbName, which is why the constructor sets ToDbName first. I_ITLVAL is created in the
        /// controller group, but its limits are set at the very end, after LMN_LLM and LMN_HLM
        /// exist.
        /// </summary>
        private void SetupConfigurationDomainClass()
        {   
            // Registers constant limit properties: 1.0 is the upper bound for PFAC_SP, and 5.0 and
            // 10.0 bound D_F.
            ToConstantProperty<float> pfacSpUpperLimit = new ToConstantProperty<float>("C 1.0", this, 1.0f, Typ.Float);
            AddPublicProperty(pfacSpUpperLimit);
            ToConstantProperty<float> derivativeFactorLowerLimit = new ToConstantProperty<float>("C 5.0", this, 5.0f, Typ.Float);
            AddPublicProperty(derivativeFactorLowerLimit);
            ToConstantProperty<float> derivativeFactorUpperLimit = new ToConstantProperty<float>("C 10.0", this, 10.0f, Typ.Float);
            AddPublicProperty(derivativeFactorUpperLimit);

            #region ProcessValueSource
            // ------------------ ProcessValueSource -------------------
            // we can't use the name of the type for the dialog name like usual, 
            // because for ProcessValueSource there are two dialog ids associated with
            // this parameter. if we would pass the type name instead the id, we would 
            // create an inconsistency, because we would add a dialog id to the project
            // using which differs from the id we get in the UI

            // processValueSource - dialog name
            Type errorSignalCreation = Type.GetType(DialogResourceNamespace + ToDbName + "ConfigurationErrorSignalCreation");

            // PVPER_ON is a bool shown as a two-entry combo box. It enables PER_MODE, PV_FAC and
            // PV_OFFS below.
            ToConfigurationProperty<bool> processValueSource = GetToConfigurationProperty<bool>("PVPER_ON", "ProcessValueSource", errorSignalCreation);
            processValueSource.EnumerationData = new EnumPropertyData(new Dictionary<IConvertible, string>
                                              {
                                                  { false, "ProcessValueSourceComboBoxValue0" },
                                                  { true, "ProcessValueSourceComboBoxValue1" }
                                              },
                                                   typeof(TContCPConfigurationErrorSignalCreation));




            // sensorType - dialog name
            ToConfigurationProperty<short> sensorType = GetToConfigurationProperty<short>("PER_MODE", "SensorType", errorSignalCreation);
            sensorType.CreateCalcDepTo(processValueSource).AddReason(Change.OnValueChange, Change.OneSidedLoad);
            // PER_MODE reloads when PVPER_ON changes and is enabled only when PVPER_ON is true. A
            // missing PVPER_ON disables it.
            sensorType.EnableCalculator = () => processValueSource.HasValue && processValueSource.Value;
            sensorType.EnumerationData = new EnumPropertyData(new Dictionary<IConvertible, string>
                                              {
                                                  { 0, "SensorTypeComboBoxValue0" },
                                                  { 1, "SensorTypeComboBoxValue1" },
                                                  { 2, "SensorTypeComboBoxValue2" }
                                              },
                                                  typeof(TContCPConfigurationErrorSignalCreation));

            // Self-dependencies re-run the error state of PER_MODE both on value change and on
            // OneSidedLoad.
            sensorType.CreateCalcDepTo(sensorType).AddReason(Change.OnValueChange, Change.Error);
            sensorType.CreateCalcDepTo(sensorType).AddReason(Change.OneSidedLoad, Change.Error);


            // factor - dialog name
            ToConfigurationProperty<float> factor = GetToConfigurationProperty<float>("PV_FAC", "Factor", errorSignalCreation);
            factor.CreateCalcDepTo(processValueSource).AddReason(Change.OnValueChange, Change.OneSidedLoad);
            factor.EnableCalculator = () => processValueSource.HasValue && processValueSource.Value;
            // The short display name key is shared with LMN_FAC but resolved against a different
            // resource type.
            factor.ShortDisplayName = new MultiLanguageString("FactorShortDisplayName", errorSignalCreation);

            // offset - dialog name
            ToConfigurationProperty<float> offset = GetToConfigurationProperty<float>("PV_OFFS", "Offset", errorSignalCreation);
            offset.CreateCalcDepTo(processValueSource).AddReason(Change.OnValueChange, Change.OneSidedLoad);
            offset.EnableCalculator = () => processValueSource.HasValue && processValueSource.Value;
            offset.ShortDisplayName = new MultiLanguageString("OffsetShortDisplayName", errorSignalCreation);

            ToConfigurationProperty<float> controlZoneConfig =
                GetToConfigurationProperty<float>("DEADB_W", "DeadBandWidth", errorSignalCreation);
            // DEADB_W may not go below the constant named "C 0.0".
            controlZoneConfig.SetLowerLimit(GetPublicProperty("C 0.0"));

            #endregion // ProcessValueSource

            #region ControllerType
            // ------------------------------------------------------ ControllerType ------------------------------------------------------
            // we can't use the name of the type for the dialog name like usual, 
            // because for some parameters there are two dialog ids associated with
            // this parameter. if we would pass the type name instead the id, we would 
            // create an inconsistency, because we would add a dialog id to the project
            // using which differs from the id we get in the UI

            // sampleTime - dialog name
            Type controller = Type.GetType(DialogResourceNamespace + ToDbName + "ConfigurationController");
            var sampleTime = GetToConfigurationProperty<float>("CYCLE", "SampleTime", controller);
            // CYCLE has a lower limit of the "C 0.001 s" constant and is shown in seconds.
            sampleTime.SetLowerLimit(GetPublicProperty("C 0.001 s"));
            sampleTime.DisplayUnit = Time.Second;

            // gain - same dialog as sampleTime
            GetToConfigurationProperty<float>("GAIN", "ProportionalGain", controller);


            var pfacSp = GetToConfigurationProperty<float>("PFAC_SP", "FactorForSetpointChange", controller);
            // PFAC_SP runs from the "C 0.0" constant to the registered 1.0 constant. The two false
            // flags are passed through as given.
            pfacSp.SetLimits(GetPublicProperty("C 0.0"), pfacSpUpperLimit, false, false);

            //****ResetTime known as Ti******
            //----------------
            var resetTime = GetToConfigurationProperty<float>("TI", "ResetTime", controller);
            // TI is bounded below by "C 0.000 s", the same constant used by the commissioning TI
            // box.
            resetTime.SetLowerLimit(GetPublicProperty("C 0.000 s"));
            resetTime.DisplayUnit = Time.Second;
            //----------------
            var iItlOn = GetToConfigurationProperty<bool>("I_ITL_ON", "Initialization", controller);

            //----------------
            var iItlval = GetToConfigurationProperty<float>("I_ITLVAL", "InitValue", iItlOn, controller);
            // I_ITLVAL is created through the overload that also takes I_ITL_ON, and is shown in
            // percent.
            iItlval.DisplayUnit = Percentage.Percent;
            //----------------
            var td = GetToConfigurationProperty<float>("TD", "DerivativeTime", controller);
            td.SetLowerLimit(GetPublicProperty("C 0.000 s"));
            td.DisplayUnit = Time.Second;
            //----------------
            var dF = GetToConfigurationProperty<float>("D_F", "DerivativeFactor", controller);
            // D_F is limited to the range 5.0 to 10.0 by the two constants registered at the top
            // of this method.
            dF.SetLimits(derivativeFactorLowerLimit, derivativeFactorUpperLimit);

            //----------------
            // computed properties are not configurable
            var timeLag = GetToConfigurationProperty<float>("TimeLag", Typ.Float, "TimeLag", controller);
            // TimeLag is a computed, always read-only value, recalculated whenever D_F or TD
            // changes.
            timeLag.CreateCalcDepTo(dF).AddReason(Change.OnValueChange, Change.OnValueChange);
            timeLag.CreateCalcDepTo(td).AddReason(Change.OnValueChange, Change.OnValueChange);
            timeLag.ReadOnlyCalculator = () => true;
            // TimeLag is TD / D_F, or 0 when D_F is 0, or null when either value is missing.
            // Example: TD 10 s and D_F 5 give 2 s.
            timeLag.ValueCalculator = () => dF.HasValue && td.HasValue ? (dF.Value != 0 ? td.Value / dF.Value : 0) : (float?)null;
            timeLag.DisplayUnit = Time.Second;

            float dFInitValue = (float)GetPublicProperty("D_F?Initial").Value;
            float tdInitValue = (float)GetPublicProperty("TD?Initial").Value;
            // The default is computed the same way from the "?Initial" values of D_F and TD, so a
            // zero initial D_F gives a default of 0 instead of a division by zero.
            timeLag.DefaultValue = dFInitValue != 0 ? tdInitValue / dFInitValue : 0;
            // The standard no-calculation-possible check runs only when both inputs have values;
            // otherwise no error info is produced.
            timeLag.ErrorInfoCalculator = () => dF.HasValue && td.HasValue ? timeLag.StdNoCalculationPossibleErrorInfoCalculator() : null;

            // zone related properties
            var conZEnable = GetToConfigurationProperty<bool>("CONZ_ON", "Enable", controller);
            // CON_ZONE is tied to CONZ_ON through the same overload used for I_ITLVAL, and may not
            // go below "C 0.0".
            var conZWidth = GetToConfigurationProperty<float>("CON_ZONE", "Width", conZEnable, controller);
            conZWidth.SetLowerLimit(GetPublicProperty("C 0.0"));
            #endregion // Controller type

            #region MANInVERS
            // ---------------------------------------- ManipulatedValue--------------------------------------------
            Type manInVers = Type.GetType(DialogResourceNamespace + ToDbName + "ConfigurationManipulatedValue");

            var manLowerLimit = GetToConfigurationProperty<float>("LMN_LLM", "LowLimit", manInVers);
            var manUpperLimit = GetToConfigurationProperty<float>("LMN_HLM", "HighLimit", manInVers);
            // The two limits reference each other: LMN_HLM is bounded below by LMN_LLM and LMN_LLM
            // above by LMN_HLM, with the extra flag set to true for both. Both are shown in
            // percent.
            manUpperLimit.SetLowerLimit(manLowerLimit, true);
            manUpperLimit.DisplayUnit = Percentage.Percent;

            manLowerLimit.SetUpperLimit(manUpperLimit, true);
            manLowerLimit.DisplayUnit = Percentage.Percent;

            var manFactor = GetToConfigurationProperty<float>("LMN_FAC", "Factor", manInVers);
            manFactor.ShortDisplayName = new MultiLanguageString("FactorShortDisplayName", manInVers);
            var manOffset = GetToConfigurationProperty<float>("LMN_OFFS", "Offset", manInVers);
            manOffset.ShortDisplayName = new MultiLanguageString("OffsetShortDisplayName", manInVers);

            // pulse related properties
            var pulseEnable = GetToConfigurationProperty<bool>("PULSE_ON", "Enable", manInVers);
            // CYCLE_P, PER_TM and P_B_TM are all tied to PULSE_ON. CYCLE_P has a lower limit of "C
            // 0.001 s".
            var pulseSampleTime = GetToConfigurationProperty<float>("CYCLE_P", "SampleTime", pulseEnable, manInVers);
            pulseSampleTime.SetLowerLimit(GetPublicProperty("C 0.001 s"));
            pulseSampleTime.DisplayUnit = Time.Second;

            // periodTime cannot be configured below pulseSampleTime
            var periodTime = GetToConfigurationProperty<float>("PER_TM", "PeriodTime", pulseEnable, manInVers);
            // The lower limit of PER_TM is the live CYCLE_P property, not a constant. Example:
            // with CYCLE_P at 0.1 s, a PER_TM of 0.05 s falls below the limit.
            periodTime.SetLowerLimit(pulseSampleTime);
            periodTime.DisplayUnit = Time.Second;

            var minPulseBreakTime = GetToConfigurationProperty<float>("P_B_TM", "MinimumPulseBreakTime", pulseEnable, manInVers);
            // P_B_TM may not go below "C 0.000 s".
            minPulseBreakTime.SetLowerLimit(GetPublicProperty("C 0.000 s"));
            minPulseBreakTime.DisplayUnit = Time.Second;

            // limit the initialization value by the manipulated value limits
            iItlval.SetLimits(manLowerLimit, manUpperLimit);
            // The error info is recalculated when I_ITL_ON changes and reported only while
            // I_ITL_ON is true. Example: with limits of 0 and 100, an init value of 120 is flagged
            // only while initialization is checked.
            iItlval.CreateCalcDepTo(iItlOn).AddReason(Change.OnValueChange, Change.Error);
            iItlval.ErrorInfoCalculator = () => iItlOn.HasValue && iItlOn.Value ? iItlval.StdLimitErrorInfoCalculator() : null;

            #endregion // ManipulatedValue
        }
        #endregion
    }
    #endregion
}
