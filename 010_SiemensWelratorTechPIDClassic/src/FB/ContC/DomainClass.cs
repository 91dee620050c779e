/*
 * Builds the property model for the ContC controller block. It has two groups of properties:
 * configuration properties (controller mode bits, sample time, limits, scaling) and commissioning
 * properties, which pair each online block value with a text box bound to it. The constructor sets
 * the block name strings, then runs the configuration setup, then the commissioning setup, and
 * only then calls base.Start. Those name strings are needed first because the configuration setup
 * builds its resource type names from ToDbName. In commissioning, text boxes show start values
 * while offline and online values while monitoring. Online values are written only when one of the
 * two send buttons starts the change. The class also implements the expert-list callbacks that
 * pick the functional view, its properties and how its rows are grouped.
 */
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Lang.API.TypeSystem;
using Siemens.Welrator.Tech.Framework.Domain;
using Siemens.Welrator.Tech.Framework.ExpertList.Interfaces;
using Siemens.Welrator.Tech.Framework.Property;
using Siemens.Welrator.Tech.Framework.Unit;
using System;
using System.Collections.Generic;

namespace Siemens.Welrator.Tech.PIDClassic.FB.ContC
{
    public sealed class DomainClass : Siemens.Welrator.Tech.PIDClassic.FB.DomainClass, IExpertList
    {
        private const short BitvalP = 1;
        private const short BitvalI = 2;
        private const short BitvalD = 4;

        /// <summary>
        /// Wires the commissioning panel. Gain, TI, TD and TM_LAG share one pattern and are written
        /// to the CPU together by the optimization button. MAN and SP_INT are written by the
        /// current-values button. LMN and PV are only displayed. Each text box is volatile, so its
        /// value comes from the calculators below and not from stored data.
        /// </summary>
        private void SetupCommissioningDomainClass()
        {
            SetupHeader();

            // Works as a trigger, starting at false. The online value calculators test its
            // IsChangeInitiator flag, so an online value is replaced only during a recalculation
            // that this button started.
            VolatileProperty<bool> optimizationSendToCpuButton = new VolatileProperty<bool>("SendOptimizationValuesToCPUButton", this, false);

            VolatileProperty<float> textBoxGain = new VolatileProperty<float>("textBoxGain", this);
            base.AddPublicProperty(textBoxGain);

            // StartValue is the offline value shown when not monitoring; Online is the live value
            // that this panel both reads and writes.
            ITfpProperty gainOffline = GetPublicProperty("GAIN?StartValue");
            ITfpProperty gain = GetPublicProperty("GAIN?Online");

            // Both dependencies of the online gain are gated on monitoring and on the button being
            // the initiator. Typing into the text box alone therefore does not write the gain; it
            // is written only when the button is pressed while online.
            gain.CreateCalcDepTo(optimizationSendToCpuButton).AddReason(TFPPs.MainReason, TFPPs.MainReason).AddCondition(() => (bool)IsMonitoring && optimizationSendToCpuButton.IsChangeInitiator);
            gain.CreateCalcDepTo(textBoxGain).AddReason(TFPPs.MainReason, TFPPs.MainReason).AddCondition(() => (bool)IsMonitoring && optimizationSendToCpuButton.IsChangeInitiator);
            // Trace: while monitoring, the user types 1.5 and presses the button. The button is
            // the initiator and the text box has a value, so 1.5 is returned. If the text box is
            // empty at that point, null is returned instead of keeping the old value. On any other
            // trigger the current online value is kept.
            gain.ValueCalculator = () =>
            {
                if (!optimizationSendToCpuButton.IsChangeInitiator)
                {
                    return new KeepCurrentValue();
                }
                if (optimizationSendToCpuButton.HasValue && optimizationSendToCpuButton.IsChangeInitiator &&
                    textBoxGain.HasValue)
                {
                    return textBoxGain.Value;
                }
                return null;
            };
            textBoxGain.DisplayName = new MultiLanguageString("PRateTextBoxDisplayName", typeof(Resources.ContCChartControlResources));
            textBoxGain.ToolTip = GetToolTip("PRateTextBox", typeof(Resources.ContCChartControlResources));
            // The text box follows the online gain only when the gain itself started the change
            // while monitoring. This stops a value that was just sent from being read back over
            // the user's edit in the same cycle. The next two dependencies reload the start value
            // when leaving, or being outside, monitoring mode.
            textBoxGain.CreateCalcDepTo(gain).AddReason(TFPPs.MainReason, TFPPs.MainReason).AddCondition(() => (bool)IsMonitoring && gain.IsChangeInitiator);
            textBoxGain.CreateCalcDepTo(gainOffline).AddReason(TFPPs.MainReason, TFPPs.MainReason).AddCondition(() => !(bool)IsMonitoring);
            textBoxGain.CreateCalcDepTo((ITfpProperty)IsMonitoring).AddReason(TFPPs.MainReason, TFPPs.MainReason).AddCondition(() => !(bool)IsMonitoring);
            // Offline with a start value, the start value wins. Otherwise the online value is
            // shown if present. If neither has a value, the last shown value is kept.
            textBoxGain.ValueCalculator = () =>
            {
                if (!(bool)IsMonitoring && gainOffline.HasValue)
                {
                    return gainOffline.Value;
                }
                if (gain.HasValue)
                {
                    return gain.Value;
                }
                return new KeepCurrentValue();
            };
            // A second dependency on the monitoring flag, with an online-support reason, so the
            // read-only and enable state are rechecked when monitoring starts or stops.
            textBoxGain.CreateCalcDepTo((ITfpProperty)IsMonitoring).AddReason(TFPPs.MainReason, TFPPs.OnlineSupportAndCheck);
            // Editable only while monitoring, because edits are only meaningful as values to send
            // to the CPU.
            textBoxGain.ReadOnlyCalculator = () => !(bool)IsMonitoring;
            textBoxGain.EnableCalculator = () => true;

            // The reset time box is created through a helper with the TIME type and its resource
            // key, unlike gain, which is built directly as a float property.
            ToVolatileProperty<double> textBoxTi = GetToVolatileProperty<double>("textBoxTi", TypeSystemConstants.TIME, "IRateTextBox", typeof(Resources.ContCChartControlResources));

            ITfpProperty tiOffline = GetPublicProperty("TI?StartValue");
            ITfpProperty ti = GetPublicProperty("TI?Online");

            // Same gating as the gain: TI is written only when the optimization button starts the
            // change while monitoring.
            ti.CreateCalcDepTo(optimizationSendToCpuButton).AddReason(TFPPs.MainReason, TFPPs.MainReason)
                .AddCondition(() => (bool)IsMonitoring && optimizationSendToCpuButton.IsChangeInitiator);
            ti.CreateCalcDepTo(textBoxTi).AddReason(TFPPs.MainReason, TFPPs.MainReason)
                .AddCondition(() => (bool)IsMonitoring && optimizationSendToCpuButton.IsChangeInitiator);
            // Same three-way result as the gain calculator: keep the value unless the button
            // started the change, take the text box value when there is one, otherwise null.
            ti.ValueCalculator = () =>
            {
                if (!optimizationSendToCpuButton.IsChangeInitiator)
                {
                    return new KeepCurrentValue();
                }
                if (optimizationSendToCpuButton.HasValue && optimizationSendToCpuButton.IsChangeInitiator &&
                    textBoxTi.HasValue)
                {
                    return textBoxTi.Value;
                }
                return null;
            };
            // Bounded below by a zero-seconds constant property, with useLessEqual false.
            textBoxTi.SetLowerLimit(GetPublicProperty("C 0.000 s"), useLessEqual: false);
            textBoxTi.DisplayUnit = Time.Second;
            textBoxTi.CreateCalcDepTo(ti).AddReason(TFPPs.MainReason, TFPPs.MainReason).AddCondition(() => (bool)IsMonitoring && ti.IsChangeInitiator);
            textBoxTi.CreateCalcDepTo(tiOffline).AddReason(TFPPs.MainReason, TFPPs.MainReason).AddCondition(() => !(bool)IsMonitoring);
            textBoxTi.CreateCalcDepTo((ITfpProperty)IsMonitoring).AddReason(TFPPs.MainReason, TFPPs.MainReason).AddCondition(() => !(bool)IsMonitoring);
            textBoxTi.ValueCalculator = () =>
            {
                // Offline start value first, then online value, else keep what is shown, exactly
                // as for the gain box.
                if (!(bool)IsMonitoring && tiOffline.HasValue)
                {
                    return tiOffline.Value;
                }
                if (ti.HasValue)
                {
                    return ti.Value;
                }
                return new KeepCurrentValue();
            };
            textBoxTi.CreateCalcDepTo((ITfpProperty)IsMonitoring).AddReason(TFPPs.MainReason, TFPPs.OnlineSupportAndCheck);
            textBoxTi.ReadOnlyCalculator = () => !(bool)IsMonitoring;
            textBoxTi.EnableCalculator = () => true;
            // Derivative time box, built the same way as the reset time box and wired to
            // TD?StartValue and TD?Online.
            ToVolatileProperty<double> textBoxTd = GetToVolatileProperty<double>("textBoxTd", TypeSystemConstants.TIME, "DRateTextBox", typeof(Resources.ContCChartControlResources));

            ITfpProperty tdOffline = GetPublicProperty("TD?StartValue");
            ITfpProperty td = GetPublicProperty("TD?Online");

            td.CreateCalcDepTo(optimizationSendToCpuButton).AddReason(TFPPs.MainReason, TFPPs.MainReason)
                .AddCondition(() => (bool)IsMonitoring && optimizationSendToCpuButton.IsChangeInitiator);
            td.CreateCalcDepTo(textBoxTd).AddReason(TFPPs.MainReason, TFPPs.MainReason)
                .AddCondition(() => (bool)IsMonitoring && optimizationSendToCpuButton.IsChangeInitiator);
            // Returns the text box value only when the optimization button started the change. If
            // the box is empty, it returns null; otherwise it keeps the online value.
            td.ValueCalculator = () =>
            {
                if (!optimizationSendToCpuButton.IsChangeInitiator)
                {
                    return new KeepCurrentValue();
                }
                if (optimizationSendToCpuButton.HasValue && optimizationSendToCpuButton.IsChangeInitiator &&
                    textBoxTd.HasValue)
                {
                    return textBoxTd.Value;
                }
                return null;
            };
            // Same zero-second lower limit and seconds display unit as TI.
            textBoxTd.SetLowerLimit(GetPublicProperty("C 0.000 s"), useLessEqual: false);
            textBoxTd.DisplayUnit = Time.Second;

            textBoxTd.CreateCalcDepTo(td).AddReason(TFPPs.MainReason, TFPPs.MainReason).AddCondition(() => (bool)IsMonitoring && td.IsChangeInitiator);
            textBoxTd.CreateCalcDepTo(tdOffline).AddReason(TFPPs.MainReason, TFPPs.MainReason).AddCondition(() => !(bool)IsMonitoring);
            textBoxTd.CreateCalcDepTo((ITfpProperty)IsMonitoring).AddReason(TFPPs.MainReason, TFPPs.MainReason).AddCondition(() => !(bool)IsMonitoring);
            textBoxTd.ValueCalculator = () =>
            {
                if (!(bool)IsMonitoring && tdOffline.HasValue)
                {
                    return tdOffline.Value;
                }
                if (td.HasValue)
                {
                    return td.Value;
                }
                return new KeepCurrentValue();
            };
            textBoxTd.CreateCalcDepTo((ITfpProperty)IsMonitoring).AddReason(TFPPs.MainReason, TFPPs.OnlineSupportAndCheck);
            textBoxTd.ReadOnlyCalculator = () => !(bool)IsMonitoring;
            textBoxTd.EnableCalculator = () => true;
            // Time-lag box, the fourth value the optimization button writes. It follows the TD
            // pattern exactly.
            ToVolatileProperty<double> textBoxTmLag = GetToVolatileProperty<double>("textBoxTmLag", TypeSystemConstants.TIME, "LagFactorTextBox", typeof(Resources.ContCChartControlResources));


            ITfpProperty tmLagOffline = GetPublicProperty("TM_LAG?StartValue");
            ITfpProperty tmLag = GetPublicProperty("TM_LAG?Online");

            tmLag.CreateCalcDepTo(optimizationSendToCpuButton).AddReason(TFPPs.MainReason, TFPPs.MainReason)
                .AddCondition(() => (bool)IsMonitoring && optimizationSendToCpuButton.IsChangeInitiator);
            tmLag.CreateCalcDepTo(textBoxTmLag).AddReason(TFPPs.MainReason, TFPPs.MainReason)
                .AddCondition(() => (bool)IsMonitoring && optimizationSendToCpuButton.IsChangeInitiator);
            // Writes TM_LAG from its text box only on a button-started change while monitoring.
            tmLag.ValueCalculator = () =>
            {
                if (!optimizationSendToCpuButton.IsChangeInitiator)
                {
                    return new KeepCurrentValue();
                }
                if (optimizationSendToCpuButton.HasValue && optimizationSendToCpuButton.IsChangeInitiator &&
                    textBoxTmLag.HasValue)
                {
                    return textBoxTmLag.Value;
                }
                return null;
            };
            // Same zero-second lower limit and seconds display unit as TI and TD.
            textBoxTmLag.SetLowerLimit(GetPublicProperty("C 0.000 s"), useLessEqual: false);
            textBoxTmLag.DisplayUnit = Time.Second;
            textBoxTmLag.CreateCalcDepTo(tmLag).AddReason(TFPPs.MainReason, TFPPs.MainReason).AddCondition(() => (bool)IsMonitoring && tmLag.IsChangeInitiator);
            textBoxTmLag.CreateCalcDepTo(tmLagOffline).AddReason(TFPPs.MainReason, TFPPs.MainReason).AddCondition(() => !(bool)IsMonitoring);
            textBoxTmLag.CreateCalcDepTo((ITfpProperty)IsMonitoring).AddReason(TFPPs.MainReason, TFPPs.MainReason).AddCondition(() => !(bool)IsMonitoring);
            textBoxTmLag.ValueCalculator = () =>
            {
                if (!(bool)IsMonitoring && tmLagOffline.HasValue)
                {
                    return tmLagOffline.Value;
                }
                if (tmLag.HasValue)
                {
                    return tmLag.Value;
                }
                return new KeepCurrentValue();
            };
            textBoxTmLag.CreateCalcDepTo((ITfpProperty)IsMonitoring).AddReason(TFPPs.MainReason, TFPPs.OnlineSupportAndCheck);
            textBoxTmLag.ReadOnlyCalculator = () => !(bool)IsMonitoring;
            textBoxTmLag.EnableCalculator = () => true;

            optimizationSendToCpuButton.DisplayName = new MultiLanguageString("SendOptimizationValuesToCPUButtonDisplayText", typeof(Resources.ContCChartControlResources));
            optimizationSendToCpuButton.ToolTip = GetToolTip("SendOptimizationValuesToCPUButton", typeof(Resources.ContCChartControlResources));
            // The button depends on all four text boxes, so its enable state is rechecked whenever
            // one of their values or error states changes.
            optimizationSendToCpuButton.CreateCalcDepTo(textBoxTmLag).AddReason(TFPPs.Special, TFPPs.OnlineControl);
            optimizationSendToCpuButton.CreateCalcDepTo(textBoxGain).AddReason(TFPPs.Special, TFPPs.OnlineControl);
            optimizationSendToCpuButton.CreateCalcDepTo(textBoxTi).AddReason(TFPPs.Special, TFPPs.OnlineControl);
            optimizationSendToCpuButton.CreateCalcDepTo(textBoxTd).AddReason(TFPPs.Special, TFPPs.OnlineControl);
            optimizationSendToCpuButton.CreateCalcDepTo((ITfpProperty)IsMonitoring).AddReason(TFPPs.MainReason, TFPPs.OnlineControl);
            optimizationSendToCpuButton.ReadOnlyCalculator = () => false;
           // Enabled only while monitoring and only when none of the four boxes has an error. For
           // example, an out-of-limit TI disables sending until it is corrected, even if the other
           // three values are valid.
           optimizationSendToCpuButton.EnableCalculator = () => (!textBoxGain.IsErroneous && !textBoxTi.IsErroneous &&
                !textBoxTd.IsErroneous && !textBoxTmLag.IsErroneous) ? (bool)IsMonitoring : false;

            AddPublicProperty(optimizationSendToCpuButton);

            // The online manual-mode flag doubles as a checkbox. It is editable, but only enabled
            // while monitoring.
            ITfpProperty manOn = GetPublicProperty("MAN_ON?Online");
            manOn.DisplayName = new MultiLanguageString("ManualOutputCheckBoxDisplayName", typeof(Resources.ContCChartControlResources));
            manOn.ToolTip = GetToolTip("ManualOutputCheckBox", typeof(Resources.ContCChartControlResources));
            manOn.ReadOnlyCalculator = () => false;
            manOn.CreateCalcDepTo((ITfpProperty)IsMonitoring).AddReason(TFPPs.MainReason, TFPPs.OnlineControl);
            manOn.EnableCalculator = () => (bool)IsMonitoring;

            // Second trigger, starting at false. It writes the manual output and the internal
            // setpoint, independently of the optimization button.
            VolatileProperty<bool> currentValuesSendToCpuButton = new VolatileProperty<bool>("SendCurrentValuesToCPUButton", this, false);

            VolatileProperty<float> textBoxMan = new VolatileProperty<float>("textBoxMan", this);
            base.AddPublicProperty(textBoxMan);

            ITfpProperty manOffline = GetPublicProperty("MAN?StartValue");
            ITfpProperty man = GetPublicProperty("MAN?Online");
            // MAN, LMN, SP_INT and PV all set ForceUsage on their online property; the flag's
            // effect is not visible here.
            man.ForceUsage = true;

            man.CreateCalcDepTo(currentValuesSendToCpuButton).AddReason(TFPPs.MainReason, TFPPs.MainReason).AddCondition(() => (bool)IsMonitoring && currentValuesSendToCpuButton.IsChangeInitiator);
            man.CreateCalcDepTo(textBoxMan).AddReason(TFPPs.MainReason, TFPPs.MainReason).AddCondition(() => (bool)IsMonitoring && currentValuesSendToCpuButton.IsChangeInitiator);
            // Same write rule as the optimization values, keyed to the current-values button: keep
            // the value unless that button started the change, take the text box value, else null.
            man.ValueCalculator = () =>
            {
                if (!currentValuesSendToCpuButton.IsChangeInitiator)
                {
                    return new KeepCurrentValue();
                }
                if (currentValuesSendToCpuButton.HasValue && currentValuesSendToCpuButton.IsChangeInitiator && textBoxMan.HasValue)
                {
                    return textBoxMan.Value;
                }
                return null;
            };
            textBoxMan.DisplayName = new MultiLanguageString("ManOutputLabelDisplayName", typeof(Resources.ContCChartControlResources));
            // The manual output box is bounded by the output low and high limits, using their
            // OnOffline variants.
            textBoxMan.SetLimits(GetPublicProperty("LMN_LLM?OnOffline"),GetPublicProperty("LMN_HLM?OnOffline"), useLessEqualForLowerValue: false);
            textBoxMan.ToolTip = GetToolTip("MANTextBox", typeof(Resources.ContCChartControlResources));
            textBoxMan.CreateCalcDepTo(man).AddReason(TFPPs.MainReason, TFPPs.MainReason).AddCondition(() => (bool)IsMonitoring && man.IsChangeInitiator);
            textBoxMan.CreateCalcDepTo(manOffline).AddReason(TFPPs.MainReason, TFPPs.MainReason).AddCondition(() => !(bool)IsMonitoring);
            textBoxMan.CreateCalcDepTo((ITfpProperty)IsMonitoring).AddReason(TFPPs.MainReason, TFPPs.MainReason).AddCondition(() => !(bool)IsMonitoring);
            // An appearance dependency on MAN_ON, so the box's visibility is recalculated when
            // manual mode is switched.
            textBoxMan.CreateCalcDepTo(manOn).AddReason(TFPPs.MainReason, TFPPs.Appearance);
            textBoxMan.ValueCalculator = () =>
            {
                if (!(bool)IsMonitoring && manOffline.HasValue)
                {
                    return manOffline.Value;
                }
                if (man.HasValue)
                {
                    return man.Value;
                }
                return new KeepCurrentValue();
            };
            // Shown only when manual mode is on and known. The LMN box uses the exact negation, so
            // exactly one of the two output boxes is visible at a time.
            textBoxMan.BrowsableCalculator = () => manOn.HasValue && (bool)manOn.Value;
            textBoxMan.CreateCalcDepTo((ITfpProperty)IsMonitoring).AddReason(TFPPs.MainReason, TFPPs.OnlineSupport);
            textBoxMan.ReadOnlyCalculator = () => !(bool)IsMonitoring;
            textBoxMan.EnableCalculator = () => true;

            VolatileProperty<float> textBoxLmn = new VolatileProperty<float>("textBoxLmn", this);
            base.AddPublicProperty(textBoxLmn);


            // LMN has no write path here. Its text box is read-only and just mirrors the start
            // value offline and the online value while monitoring.
            ITfpProperty lmnOffline = GetPublicProperty("LMN?StartValue");
            ITfpProperty lmn = GetPublicProperty("LMN?Online");
            lmn.ForceUsage = true;

            textBoxLmn.DisplayName = new MultiLanguageString("OutputLabelDisplayName", typeof(Resources.ContCChartControlResources));
            textBoxLmn.ToolTip = GetToolTip("LMNTextBox", typeof(Resources.ContCChartControlResources));
            textBoxLmn.CreateCalcDepTo(lmn).AddReason(TFPPs.MainReason, TFPPs.MainReason).AddCondition(() => (bool)IsMonitoring && lmn.IsChangeInitiator);
            textBoxLmn.CreateCalcDepTo(lmnOffline).AddReason(TFPPs.MainReason, TFPPs.MainReason).AddCondition(() => !(bool)IsMonitoring);
            textBoxLmn.CreateCalcDepTo((ITfpProperty)IsMonitoring).AddReason(TFPPs.MainReason, TFPPs.MainReason).AddCondition(() => !(bool)IsMonitoring);
            textBoxLmn.CreateCalcDepTo(manOn).AddReason(TFPPs.MainReason, TFPPs.Appearance);
            // Visible when MAN_ON is false or has no value, which is the complement of the manual
            // output box's rule.
            textBoxLmn.BrowsableCalculator = () => !(manOn.HasValue && (bool)manOn.Value);
            textBoxLmn.ValueCalculator = () =>
            {
                if (!(bool)IsMonitoring && lmnOffline.HasValue)
                {
                    return lmnOffline.Value;
                }
                if (lmn.HasValue)
                {
                    return lmn.Value;
                }
                return new KeepCurrentValue();
            };
            textBoxLmn.CreateCalcDepTo((ITfpProperty)IsMonitoring).AddReason(TFPPs.MainReason, TFPPs.OnlineSupportAndCheck);
            textBoxLmn.ReadOnlyCalculator = () => true;
            textBoxLmn.EnableCalculator = () => true;


            // Unlike MAN_ON, the setpoint checkbox is a volatile property starting at false, not
            // bound to a block parameter. It only controls whether the setpoint box can be edited
            // and whether it counts for the send button.
            VolatileProperty<bool> spOn = new VolatileProperty<bool>("SP_ON", this, false);

            spOn.DisplayName = new MultiLanguageString("ManualSetpointCheckBoxDisplayName", typeof(Resources.ContCChartControlResources));
            spOn.ToolTip = GetToolTip("ManualSetpointCheckBox", typeof(Resources.ContCChartControlResources));
            spOn.CreateCalcDepTo((ITfpProperty)IsMonitoring).AddReason(TFPPs.MainReason, TFPPs.OnlineControl);
            spOn.EnableCalculator = () => (bool)IsMonitoring;
            spOn.ReadOnlyCalculator = () => false;
            AddPublicProperty(spOn);

            VolatileProperty<float> textBoxSpInt = new VolatileProperty<float>("textBoxSpInt", this);
            base.AddPublicProperty(textBoxSpInt);

            ITfpProperty spIntOffline = GetPublicProperty("SP_INT?StartValue");
            ITfpProperty spInt = GetPublicProperty("SP_INT?Online");
            spInt.ForceUsage = true;

            // The internal setpoint is written only when the current-values button starts the
            // change while monitoring.
            spInt.CreateCalcDepTo(currentValuesSendToCpuButton).AddReason(TFPPs.MainReason, TFPPs.MainReason)
                .AddCondition(() => (bool)IsMonitoring && currentValuesSendToCpuButton.IsChangeInitiator);
            spInt.CreateCalcDepTo(textBoxSpInt).AddReason(TFPPs.MainReason, TFPPs.MainReason)
                .AddCondition(() => (bool)IsMonitoring && currentValuesSendToCpuButton.IsChangeInitiator);
            // Same three-way result: keep the online setpoint unless the button started the
            // change, send the text box value if present, else null.
            spInt.ValueCalculator = () =>
            {
                if (!currentValuesSendToCpuButton.IsChangeInitiator)
                {
                    return new KeepCurrentValue();
                }
                if (currentValuesSendToCpuButton.HasValue && currentValuesSendToCpuButton.IsChangeInitiator && textBoxSpInt.HasValue)
                {
                    return textBoxSpInt.Value;
                }
                return null;
            };
            textBoxSpInt.DisplayName = new MultiLanguageString("SetPointTextBoxDisplayName", typeof(Resources.ContCChartControlResources));
            textBoxSpInt.ToolTip = GetToolTip("SetPointTextBox", typeof(Resources.ContCChartControlResources));
            // The box also depends on SP_ON, so its read-only state is rechecked when the checkbox
            // is toggled.
            textBoxSpInt.CreateCalcDepTo(spOn).AddReason(TFPPs.MainReason, TFPPs.OnlineSupport);
            // The dependency on the online setpoint carries a path exclude for the send button. It
            // has no monitoring condition, unlike the other boxes.
            textBoxSpInt.CreateCalcDepTo(spInt).AddReason(TFPPs.MainReason, TFPPs.MainReason).AddPathExclude(currentValuesSendToCpuButton);
            textBoxSpInt.CreateCalcDepTo(spIntOffline).AddReason(TFPPs.MainReason, TFPPs.MainReason).AddCondition(() => !(bool)IsMonitoring);
            textBoxSpInt.CreateCalcDepTo((ITfpProperty)IsMonitoring).AddReason(TFPPs.MainReason, TFPPs.MainReason).AddCondition(() => !(bool)IsMonitoring);
            // The order is reversed from the other boxes. While monitoring, a present online value
            // is taken first. Offline, the start value is taken. A missing value in either mode
            // keeps what is shown.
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
            textBoxSpInt.CreateCalcDepTo((ITfpProperty)IsMonitoring).AddReason(TFPPs.MainReason, TFPPs.OnlineSupportAndCheck);
            // Editable only when SP_ON has a value and is true and monitoring is on. Any one of
            // these failing makes the box read-only.
            textBoxSpInt.ReadOnlyCalculator = () => !spOn.HasValue || !spOn.Value || !(bool)IsMonitoring;
            textBoxSpInt.EnableCalculator = () => true;

            // Process value display. It is read-only in every mode and only mirrors PV.
            VolatileProperty<float> textBoxPv = new VolatileProperty<float>("textBoxPv", this);
            base.AddPublicProperty(textBoxPv);

            ITfpProperty pv = GetPublicProperty("PV?Online");
            pv.ForceUsage = true;

            ITfpProperty pvOffline = GetPublicProperty("PV?StartValue");

            textBoxPv.DisplayName = new MultiLanguageString("InputTextBoxDisplayName", typeof(Resources.ContCChartControlResources));
            textBoxPv.ToolTip = GetToolTip("InputTextBox", typeof(Resources.ContCChartControlResources));
            textBoxPv.CreateCalcDepTo(pv).AddReason(TFPPs.MainReason, TFPPs.MainReason).AddCondition(() => (bool)IsMonitoring && pv.IsChangeInitiator);
            textBoxPv.CreateCalcDepTo(pvOffline).AddReason(TFPPs.MainReason, TFPPs.MainReason).AddCondition(() => !(bool)IsMonitoring);
            textBoxPv.CreateCalcDepTo((ITfpProperty)IsMonitoring).AddReason(TFPPs.MainReason, TFPPs.MainReason).AddCondition(() => !(bool)IsMonitoring);
            textBoxPv.ValueCalculator = () =>
            {
                if (!(bool)IsMonitoring && pvOffline.HasValue)
                {
                    return pvOffline.Value;
                }
                if (pv.HasValue)
                {
                    return pv.Value;
                }
                return new KeepCurrentValue();
            };
            textBoxPv.CreateCalcDepTo((ITfpProperty)IsMonitoring).AddReason(TFPPs.MainReason, TFPPs.OnlineSupportAndCheck);
            textBoxPv.ReadOnlyCalculator = () => true;
            textBoxPv.EnableCalculator = () => true;

            currentValuesSendToCpuButton.ToolTip = GetToolTip("SendCurrentValuesToCPUButton", typeof(Resources.ContCChartControlResources));
            currentValuesSendToCpuButton.CreateCalcDepTo(spOn).AddReason(TFPPs.MainReason, TFPPs.OnlineControl);
            currentValuesSendToCpuButton.CreateCalcDepTo(manOn).AddReason(TFPPs.MainReason, TFPPs.OnlineControl);
            currentValuesSendToCpuButton.CreateCalcDepTo(textBoxSpInt).AddReason(TFPPs.Special, TFPPs.OnlineControl);
            currentValuesSendToCpuButton.CreateCalcDepTo(textBoxMan).AddReason(TFPPs.Special, TFPPs.OnlineControl);
            currentValuesSendToCpuButton.ReadOnlyCalculator = () => false;
            // Trace: SP_ON true, MAN_ON false, setpoint box valid → the result is true | false, so
            // the button is enabled. An erroneous manual output box does not matter here, because
            // MAN_ON is false. If either checkbox has no value at all, the button stays disabled.
            currentValuesSendToCpuButton.EnableCalculator = () =>
            {
                if (!spOn.HasValue || !manOn.HasValue)
                {
                    return false;
                }
                if ((textBoxSpInt.IsErroneous && spOn.Value.Equals(true)) || (textBoxMan.IsErroneous && manOn.Value.Equals(true)))
                {
                    return false;
                }
                return (bool)spOn.Value | manOn.Value.Equals(true);
            };

            AddPublicProperty(currentValuesSendToCpuButton);
        }
        /// <summary>
        /// Writes the view state flag into the HeaderViewState property, so the header reflects
        /// whether the view is open.
        /// </summary>
        void SetTraceButtonState(bool viewState)
        {
            GetPublicProperty("HeaderViewState").PropertyValue = viewState;
        }
        /// <summary>
        /// Clears the header state before the base class handles the closing.
        /// </summary>
        internal override void ViewClosed()
        {
            SetTraceButtonState(false);
            base.ViewClosed();
        }
        /// <summary>
        /// Sets the header state before the base class finishes loading.
        /// </summary>
        internal override void ViewLoad()
        {
            SetTraceButtonState(true);
            base.ViewLoad();
        }

        /// <summary>
        /// The trace presenter is initialized with the record-signal XML first; the signals are
        /// configured only after that.
        /// </summary>
        public override void ConfigTracing()
        {
            GetTracing().InitializeTracePresenterLogic(CreateRecordSignalXml());
            ConfigureSignals();
        }

        /// <summary>
        /// Accepts every core object without checking it.
        /// </summary>
        public bool IsSupported(ICoreObject coreObject)
        {
            return true;
        }
        public MultiLanguageString GetColumnHeaderToolTip(string columnHeader)
        {
            return base.GetColumnHeaderToolTip(columnHeader);
        }
        public MultiLanguageString GetColumnHeaderHelpId(string columnHeader)
        {
            return base.GetColumnHeaderHelpId(columnHeader);
        }
        /// <summary>
        /// Both arguments are ignored; the parameterless base overload supplies the tooltip, so
        /// every parameter gets the same one.
        /// </summary>
        public MultiLanguageString GetParameterToolTip(ITfpProperty pa, Siemens.Welrator.Tech.Framework.Domain.DomainClass domainClass)
        {
            return GetParameterToolTip();
        }
        /// <summary>
        /// Both arguments are ignored, as for the tooltip; the help id comes from the parameterless
        /// base overload.
        /// </summary>
        public MultiLanguageString GetParameterHelpId(ITfpProperty pa, Siemens.Welrator.Tech.Framework.Domain.DomainClass domainClass)
        {
            return GetParameterHelpId();
        }
        /// <summary>
        /// Each call returns a new list holding the single composite-control view id.
        /// </summary>
        public IList<string> GetFunctionalViewIds(ICoreObject coreObject)
        {
            return new List<string>
            {
                "Siemens.Welrator.Tech.PIDClassic.FB.ContC.Commissioning.CompositeControl"
            };
        }
        /// <summary>
        /// The view id is ignored. The same nine online properties are returned for any view: the
        /// four tuning values, setpoint, process value, output, manual flag and manual value.
        /// </summary>
        public IList<string> GetFunctionalViewProperties(ICoreObject coreObject, string viewId)
        {
            return new List<string> {"GAIN?Online", "TI?Online", "TD?Online", "TM_LAG?Online", "SP_INT?Online",
                    "PV?Online", "LMN?Online", "MAN_ON?Online", "MAN?Online"};
        }
        public void OnExpertListCreated(ICoreObject coreObject, IExlGridDataSource dataSource)
        {
        }
        /// <summary>
        /// Returns true for every core object.
        /// </summary>
        public bool IsAutomaticConfigurationDataBinding(ICoreObject coreObject)
        {
            return true;
        }
        /// <summary>
        /// Acts only on the "Functional View" hierarchy with a non-null data source; other
        /// hierarchies and a null source are left unchanged.
        /// </summary>
        public void OnHierarchyCreated(string hierarchyIdentifier, ICoreObject coreObject, IExlGridDataSource dataSource)
        {
            if (hierarchyIdentifier != "Functional View" || dataSource == null)
            {
                return;
            }
            MoveProperties(dataSource, "OperatingMode?Configuration", "P_SEL?Configuration", "I_SEL?Configuration", "D_SEL?Configuration");
            MoveProperties(dataSource, "PV?Online", "DISV?Online");
            MoveProperties(dataSource, "LMN?Online", "LMN_PER?Online");
            MoveProperties(dataSource, "ExlList_COM_RST?Configuration", "CYCLE?Configuration");
        }
        /// <summary>
        /// True only when the mode has a value and the bit is set. For example, mode 5 (PD) tested
        /// with BitvalI gives 5 &amp; 2 = 0, so the I-related fields are disabled.
        /// </summary>
        private bool containsController(ToConfigurationProperty<short> property, short controllerBit)
        {
            return property.HasValue && ((property.Value & controllerBit) != 0);
        }

        /// <summary>
        /// Wires the configuration dialog. It covers input scaling, dead band, sample time and its
        /// half, the P/I/D mode kept in sync in both directions with three selection flags, and the
        /// tuning times with the derived DT1. It also sets the output limits and scaling and the
        /// integral initialization value bounded by those limits.
        /// </summary>
        private void SetupConfigurationDomainClass()
        {
            // Resource types are looked up by name, built from the dialog namespace, ToDbName and
            // a suffix. ToDbName must therefore be set before this method runs, which the
            // constructor does.
            Type pecc = Type.GetType(DialogResourceNamespace + ToDbName + "ConfigurationErrorSignalCreation");
            ToConfigurationProperty<bool> pvPerOn = GetToConfigurationProperty<bool>("PVPER_ON", "ProcessValueIO", pecc);

            // Factor and offset are given the PVPER_ON property as an extra argument, and both
            // take display names from the same resource type.
            ToConfigurationProperty<float> pvFactor = GetToConfigurationProperty<float>("PV_FAC", "Factor", pvPerOn, pecc);
            pvFactor.ShortDisplayName = new MultiLanguageString("FactorShortDisplayName", pecc);
            pvFactor.DisplayName = new MultiLanguageString("FactorDisplayName", pecc);
            ToConfigurationProperty<float> pvOffset = GetToConfigurationProperty<float>("PV_OFF", "Offset", pvPerOn, pecc);
            pvOffset.ShortDisplayName = new MultiLanguageString("OffsetShortDisplayName", pecc);
            pvOffset.DisplayName = new MultiLanguageString("OffsetDisplayName", pecc);

            // Dead band width is bounded below by a zero constant, with useLessEqual false.
            GetToConfigurationProperty<float>("DEADB_W", "DeadBandWidth", pecc).SetLowerLimit(GetPublicProperty("C 0.0"), useLessEqual: false);
            Type controllerDialog = Type.GetType(DialogResourceNamespace + ToDbName + "ConfigurationController");

            // CYCLE is created directly, instead of through the helper, and is also registered as
            // a compile property.
            var cycle = new ToConfigurationProperty<double>("CYCLE", "CYCLE", this);
            cycle.SetLowerLimit(GetPublicProperty("C 0.001"), useLessEqual: false);
            cycle.DisplayName = new MultiLanguageString("SampleTimeDisplayName", controllerDialog);
            AddCompileProperty("CYCLE");
            AddPublicProperty(cycle);

            // CYCLE_2 starts at 0.5 and always holds half the sample time. For example, CYCLE 0.1
            // s gives 0.05. It is null while CYCLE has no value, and it is hidden from the expert
            // list.
            var cycle2 = new ToConfigurationProperty<float>("CYCLE_2", this, TypeSystemConstants.REAL, 0.5f);
            cycle2.CreateCalcDepTo(cycle).AddReason(TFPPs.MainReason, TFPPs.MainReason);
            cycle2.ValueCalculator = () =>
            {
                if (!cycle.HasValue)
                {
                    return null;
                }
                return (float)(cycle.Value / 2.0);
            };
            cycle2.DisplayName = cycle.DisplayName;
            cycle2.IsExlListRelevant = false;
            AddPublicProperty(cycle2);
            
            ToConfigurationProperty<bool> pSelection = GetToConfigurationProperty<bool>("P_SEL");
            ToConfigurationProperty<bool> iSelection = GetToConfigurationProperty<bool>("I_SEL");
            ToConfigurationProperty<bool> dSelection = GetToConfigurationProperty<bool>("D_SEL");
            Func<ITfpProperty, ITfpProperty, ITfpProperty, object> operationModeCalculator = delegate (ITfpProperty pSelP, ITfpProperty iSelP, ITfpProperty dSelP)
            {
                if (!pSelP.HasValue || !iSelP.HasValue || !dSelP.HasValue)
                {
                    return null;
                }
                return (short)((((bool)pSelP.Value) ? 1 : 0) + (((bool)iSelP.Value) ? 2 : 0) + (((bool)dSelP.Value) ? 4 : 0));
            };
            ToConfigurationProperty<short> operatingMode = GetToConfigurationProperty<short>("OperatingMode", TypeSystemConstants.INT, "OperatingMode", controllerDialog);
            ((TfpProperty)operatingMode).DefaultValue = operationModeCalculator(GetPublicProperty("P_SEL?Initial"), GetPublicProperty("I_SEL?Initial"), GetPublicProperty("D_SEL?Initial"));
            // Each selection flag updates the mode. The path excludes stop the change from echoing
            // back through the mode to the other flags, avoiding a loop between the mode and its
            // bits.
            operatingMode.CreateCalcDepTo(pSelection).AddReason(TFPPs.MainReason, TFPPs.MainReason).AddPathExclude(operatingMode, iSelection, dSelection);
            operatingMode.CreateCalcDepTo(iSelection).AddReason(TFPPs.MainReason, TFPPs.MainReason).AddPathExclude(operatingMode, pSelection, dSelection);
            operatingMode.CreateCalcDepTo(dSelection).AddReason(TFPPs.MainReason, TFPPs.MainReason).AddPathExclude(operatingMode, pSelection, iSelection);
            operatingMode.ValueCalculator = () => operationModeCalculator(pSelection, iSelection, dSelection);
            // All eight combinations of the three bits are listed, from 0 (none) to 7 (PID). Any
            // computed mode therefore has an entry.
            operatingMode.EnumerationData = new EnumPropertyData(new Dictionary<IConvertible, string>
            {
                {0, "OperatingModeComboBoxValue0"},
                {BitvalP, "OperatingModeComboBoxValueP"},
                {BitvalI, "OperatingModeComboBoxValueI"},
                {BitvalD, "OperatingModeComboBoxValueD"},
                {3, "OperatingModeComboBoxValuePI"},
                {5, "OperatingModeComboBoxValuePD"},
                {6, "OperatingModeComboBoxValueID"},
                {7, "OperatingModeComboBoxValuePID"}
            }, typeof(Resources.ContCConfigurationController));
            operatingMode.CreateCalcDepTo(operatingMode).AddReason(TFPPs.MainReason, TFPPs.Special);
            // No error is reported when the mode has no value; otherwise the standard
            // no-calculation check decides.
            operatingMode.ErrorInfoCalculator = () =>
                                                {
                                                    if (!operatingMode.HasValue)
                                                    {
                                                        return null;
                                                    }
                                                    return operatingMode.StdNoCalculationPossibleErrorInfoCalculator();
                                                };

            pSelection.CreateCalcDepTo(operatingMode).AddReason(TFPPs.MainReason, TFPPs.MainReason)
                .AddPathExclude(pSelection, iSelection, dSelection);
            pSelection.ValueCalculator = () => ((operatingMode.Value & BitvalP) != 0);

            iSelection.CreateCalcDepTo(operatingMode).AddReason(TFPPs.MainReason, TFPPs.MainReason)
                .AddPathExclude(pSelection, iSelection, dSelection);
            iSelection.ValueCalculator = () => ((operatingMode.Value & BitvalI) != 0);

            dSelection.CreateCalcDepTo(operatingMode).AddReason(TFPPs.MainReason, TFPPs.MainReason)
                .AddPathExclude(pSelection, iSelection, dSelection);
            dSelection.ValueCalculator = () => ((operatingMode.Value & BitvalD) != 0);

            ToConfigurationProperty<float> gain = GetToConfigurationProperty<float>("GAIN", "ProportionalGain", controllerDialog);
            gain.CreateCalcDepTo(operatingMode).AddReason(TFPPs.MainReason, TFPPs.OnlineControl);
            gain.EnableCalculator = () => containsController(operatingMode, BitvalP);

            ToConfigurationProperty<double> resetTime = GetToConfigurationProperty<double>("TI", "ResetTime", controllerDialog);
            resetTime.CreateCalcDepTo(operatingMode).AddReason(TFPPs.MainReason, TFPPs.OnlineControl);
            resetTime.EnableCalculator = () => containsController(operatingMode, BitvalI);
            resetTime.SetLowerLimit(GetPublicProperty("C 0.000 s"), useLessEqual: false);
            resetTime.DisplayUnit = Time.Second;

            ToConfigurationProperty<bool> iItlOn = GetToConfigurationProperty<bool>("I_ITL_ON", "Initialization", controllerDialog);
            iItlOn.CreateCalcDepTo(operatingMode).AddReason(TFPPs.MainReason, TFPPs.OnlineControl);
            iItlOn.EnableCalculator = () => containsController(operatingMode, BitvalI);
            ToConfigurationProperty<float> iItlval = GetToConfigurationProperty<float>("I_ITLVAL", "InitValue", controllerDialog);
            iItlval.CreateCalcDepTo(operatingMode).AddReason(TFPPs.MainReason, TFPPs.OnlineControl);
            iItlval.CreateCalcDepTo(iItlOn).AddReason(TFPPs.MainReason, TFPPs.OnlineControl);
            iItlval.EnableCalculator = () => containsController(operatingMode, BitvalI) && ((bool)iItlOn.HasValue && iItlOn.Value);
            iItlval.DisplayUnit = Percentage.Percent;

            ToConfigurationProperty<bool> iIntHold = GetToConfigurationProperty<bool>("INT_HOLD", "IntegralActionHold", controllerDialog);
            iIntHold.CreateCalcDepTo(operatingMode).AddReason(TFPPs.MainReason, TFPPs.OnlineControl);
            iIntHold.EnableCalculator = () => containsController(operatingMode, BitvalI);

            ToConfigurationProperty<double> derivTime = GetToConfigurationProperty<double>("TD", "DerivativeTime", controllerDialog);
            derivTime.CreateCalcDepTo(operatingMode).AddReason(TFPPs.MainReason, TFPPs.OnlineControl);
            derivTime.EnableCalculator = () => containsController(operatingMode, BitvalD);
            derivTime.SetLowerLimit(GetPublicProperty("C 0.000 s"), useLessEqual: false);
            derivTime.DisplayUnit = Time.Second;

            ToConfigurationProperty<double> tmLag = GetToConfigurationProperty<double>("TM_LAG", "TimeLag", controllerDialog);
            tmLag.CreateCalcDepTo(operatingMode).AddReason(TFPPs.MainReason, TFPPs.OnlineControl);
            tmLag.EnableCalculator = () => containsController(operatingMode, BitvalD);
            tmLag.SetLowerLimit(GetPublicProperty("C 0.000 s"), useLessEqual: false);
            tmLag.DisplayUnit = Time.Second;

            // DT1 is read-only and derived as TD divided by TM_LAG. For example, TD 10 s with
            // TM_LAG 2 s gives 5. A zero or missing time lag yields null instead of dividing.
            ToConfigurationProperty<double> dt1 = GetToConfigurationProperty<double>("DT1", TypeSystemConstants.LREAL, "DerivativeFactor", controllerDialog);
            dt1.CreateCalcDepTo(operatingMode).AddReason(TFPPs.MainReason, TFPPs.OnlineControl);
            dt1.EnableCalculator = () => containsController(operatingMode, BitvalD);
            dt1.ReadOnlyCalculator = () => true;
            dt1.CreateCalcDepTo(derivTime).AddReason(TFPPs.MainReason, TFPPs.MainReason);
            dt1.CreateCalcDepTo(tmLag).AddReason(TFPPs.MainReason, TFPPs.MainReason);
            dt1.ValueCalculator = () =>
            {
                if (tmLag.HasValue && derivTime.HasValue && tmLag.Value != 0)
                {
                    return derivTime.Value / tmLag.Value;
                }
                return null;
            };
            // DT1's default is computed the same way from the initial TD and TM_LAG values,
            // falling back to 0 when the initial time lag is 0.
            double temporaryTimeLag = (double)GetPublicProperty("TM_LAG?Initial").Value;
            double temporaryDerivTime = (double)GetPublicProperty("TD?Initial").Value;
            dt1.DefaultValue = temporaryTimeLag != 0 ? temporaryDerivTime / temporaryTimeLag : 0;

            Type manipulatedValueDialog = Type.GetType(DialogResourceNamespace + ToDbName + "ConfigurationManipulatedValue");
            GetToConfigurationProperty<bool>("MAN_ON", "ManualValueOn", manipulatedValueDialog);
            ToConfigurationProperty<float> manOutputLowLimit = GetToConfigurationProperty<float>("LMN_LLM", "LowLimit", manipulatedValueDialog);
            ToConfigurationProperty<float> manOutputHighLimit = GetToConfigurationProperty<float>("LMN_HLM", "HighLimit", manipulatedValueDialog);
            // The high and low limits bound each other, both with useLessEqual true.
            manOutputHighLimit.SetLowerLimit(manOutputLowLimit, useLessEqual: true);
            manOutputHighLimit.DisplayUnit = Percentage.Percent;
            manOutputLowLimit.SetUpperLimit(manOutputHighLimit, useLessEqual: true);
            manOutputLowLimit.DisplayUnit = Percentage.Percent;
            ToConfigurationProperty<float> lmn_fac = GetToConfigurationProperty<float>("LMN_FAC", "Factor", manipulatedValueDialog);
            lmn_fac.ShortDisplayName = new MultiLanguageString("FactorShortDisplayName", manipulatedValueDialog);
            ToConfigurationProperty<float> lmn_off = GetToConfigurationProperty<float>("LMN_OFF", "Offset", manipulatedValueDialog);
            lmn_off.ShortDisplayName = new MultiLanguageString("OffsetShortDisplayName", manipulatedValueDialog);

            // The initialization value is checked against the output low and high limits, so it
            // must lie within the configured output range.
            iItlval.SetLimits(manOutputLowLimit, manOutputHighLimit, useLessEqualForLowerValue: false);
            iItlval.CreateCalcDepTo(iItlOn).AddReason(TFPPs.MainReason, TFPPs.Special);
            // A limit error is reported only when I_ITL_ON is true. With initialization off, an
            // out-of-range value is not flagged.
            iItlval.ErrorInfoCalculator = () =>
                                          {
                                              if (!((bool)iItlOn.HasValue && iItlOn.Value))
                                              {
                                                  return null;
                                              }
                                              return iItlval.StdLimitErrorInfoCalculator();
                                          };

        }

        /// <summary>
        /// The block name, setpoint, process value and output names are set before either setup
        /// method runs. The configuration setup reads ToDbName, and base.Start is called only once
        /// both setups have registered their properties.
        /// </summary>
        public DomainClass(ICoreObject coreObject) : base(coreObject)
        {
            ToDbName = "ContC";
            Setpoint = "SP_INT";
            ProcessValue = "PV";
            ManipulatedValue = "LMN";
            GuiNameManipulatedValue = ManipulatedValue;
            SetupConfigurationDomainClass();
            SetupCommissioningDomainClass();
            base.Start();
        }
    }
}
