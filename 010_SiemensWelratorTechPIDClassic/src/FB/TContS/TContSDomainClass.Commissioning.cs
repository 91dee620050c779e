/*
 * Builds the property model behind the TContS controller's configuration dialogs and its
 * commissioning view, and answers the expert-list queries for that view. The constructor sets the
 * block's database names, builds the configuration properties, then the commissioning properties,
 * and calls Start last. In commissioning, volatile text-box properties show the StartValue of a
 * parameter while not monitoring and its Online value while monitoring. Edits in those boxes reach
 * the Online parameter only when a send-button property starts the recalculation. ViewLoad and
 * ViewClosed switch the HeaderViewState property, and ConfigTracing plus ConfigureSignals label
 * and scale the three trace signals.
 */
namespace Siemens.Welrator.Tech.PIDClassic.FB.TContS
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using Siemens.Automation.Basics;
	using Siemens.Automation.Basics.DataBinding;
	using Siemens.Automation.ObjectFrame;
	using Siemens.Automation.UI.Controls;
	using Siemens.Welrator.Lang.API.TypeSystem;
	using Siemens.Welrator.Tech.Framework.Domain;
	using Siemens.Welrator.Tech.Framework.ExpertList.Interfaces;
	using Siemens.Welrator.Tech.Framework.Facades;
	using Siemens.Welrator.Tech.Framework.Property;
	using Siemens.Welrator.Tech.Framework.Unit;
	using Siemens.Welrator.Tech.PIDClassic.Resources;
	using Siemens.TechTrace.Editor.Interfaces.Presentation;
	//add user name spaces here



	#region Class "DomainClass"
	// main part of the "DomainClass"
	public sealed class DomainClass : Siemens.Welrator.Tech.PIDClassic.FB.DomainClass, IExpertList
	{


		/// <summary>
		/// manages the commissioning properties
		/// </summary>
		private void SetupCommissioningDomainClass()
		{
			//noequalsigntags

			this.SetupHeader();


			// The Online properties of GAIN, TI and PFAC_SP check this volatile bool's
			// IsChangeInitiator, so text-box edits are written to them only when a press of this
			// button triggers the recalculation.
			var optimizationSendToCpuProperty = new VolatileProperty<bool>("SendOptimizationValuesToCPUButton", this, false);

			// Holds the gain as shown and edited in the view, apart from GAIN?Online, so an edit
			// stays local until it is sent.
			var textBoxGainProperty = new VolatileProperty<float>("textBoxGain", this);

			this.AddPublicProperty(textBoxGainProperty);
			// The start value feeds the text box while not monitoring, and the online value feeds
			// it while monitoring.
			var gainOfflineProperty = this.GetPublicProperty("GAIN?StartValue");
			var gainOnp = this.GetPublicProperty("GAIN?Online");
			// Both dependencies carry the same condition, so GAIN?Online is recalculated only
			// while monitoring and only when the button started the change; editing the text box
			// alone leaves the online gain as it is.
			gainOnp.CreateCalcDepTo(optimizationSendToCpuProperty).AddReason(TFPPs.Upp, TFPPs.Value).
						AddCondition(() => (bool)this.IsMonitoring == true && optimizationSendToCpuProperty.IsChangeInitiator);
			gainOnp.CreateCalcDepTo(textBoxGainProperty).AddReason(TFPPs.Upp, TFPPs.Value).
						AddCondition(() => (bool)this.IsMonitoring == true && optimizationSendToCpuProperty.IsChangeInitiator);
			// Any recalculation the button did not start returns KeepCurrentValue, so the online
			// gain stays unchanged. When the button started it and the text box has a value, that
			// value is returned as the new online gain; otherwise the calculator returns null.
			gainOnp.ValueCalculator = new Func<object>(() =>
			{
				if (!(optimizationSendToCpuProperty.IsChangeInitiator))
				{
					return new KeepCurrentValue();
				}
				else
				{
					if (optimizationSendToCpuProperty.HasValue && optimizationSendToCpuProperty.IsChangeInitiator && textBoxGainProperty.HasValue)
					{
						return textBoxGainProperty.Value;
					}
				}
				return null;
			});

			textBoxGainProperty.DisplayName = new MultiLanguageString(
					"PRateTextBoxDisplayName", typeof(TContSChartControlResources));
			textBoxGainProperty.ToolTip = this.GetToolTip("PRateTextBox", typeof(TContSChartControlResources));
			// The box takes a new online value only when GAIN?Online itself started the change
			// while monitoring, not when the change came from the button path.
			textBoxGainProperty.CreateCalcDepTo(gainOnp).AddReason(TFPPs.Upp, TFPPs.Value).AddCondition(() => (bool)IsMonitoring == true && gainOnp.IsChangeInitiator);
			textBoxGainProperty.CreateCalcDepTo(gainOfflineProperty).AddReason(TFPPs.Upp, TFPPs.Value).AddCondition(() => (bool)IsMonitoring == false);
			// Turning monitoring off recalculates the box, so it reloads the start value.
			textBoxGainProperty.CreateCalcDepTo(this.IsMonitoring).AddReason(TFPPs.Upp, TFPPs.Value).AddCondition(() => (bool)IsMonitoring == false);
			// Selection order: if not monitoring and a start value exists, use the start value;
			// else if an online value exists, use it; else keep the box as is. Example: not
			// monitoring, no start value, online value 2.5, so the box shows 2.5.
			textBoxGainProperty.ValueCalculator = () =>
			{
				if ((bool)IsMonitoring == false && gainOfflineProperty.HasValue)
				{
					return gainOfflineProperty.Value;
				}
				if (gainOnp.HasValue)
				{
					return gainOnp.Value;
				}
				else
				{
					return new KeepCurrentValue();
				}
			};
			// A State reason makes the read-only and enable calculators run again whenever
			// monitoring changes.
			textBoxGainProperty.CreateCalcDepTo(IsMonitoring).AddReason(TFPPs.Upp, TFPPs.State);
			// The box can be edited only while monitoring, so start values are never changed
			// through it.
			textBoxGainProperty.ReadOnlyCalculator = () => (bool)IsMonitoring == false;
			textBoxGainProperty.EnableCalculator = () => true;


			// TI follows the same pattern as the gain: a local box, a conditional write-back to
			// TI?Online through the send button, and an offline/online selection for display.
			var textBoxTiProperty = new VolatileProperty<float>("textBoxTi", this);

			this.AddPublicProperty(textBoxTiProperty);
			var tiOfflineProperty = this.GetPublicProperty("TI?StartValue");
			var tiOnp = this.GetPublicProperty("TI?Online");
			tiOnp.CreateCalcDepTo(optimizationSendToCpuProperty).AddReason(TFPPs.Upp, TFPPs.Value).
						AddCondition(() => (bool)this.IsMonitoring == true && optimizationSendToCpuProperty.IsChangeInitiator);
			tiOnp.CreateCalcDepTo(textBoxTiProperty).AddReason(TFPPs.Upp, TFPPs.Value).
						AddCondition(() => (bool)this.IsMonitoring == true && optimizationSendToCpuProperty.IsChangeInitiator);
			// As with the gain, only a recalculation started by the button copies the box value to
			// TI?Online; any other trigger keeps the current online value.
			tiOnp.ValueCalculator = new Func<object>(() =>
			{
				if (!(optimizationSendToCpuProperty.IsChangeInitiator))
				{
					return new KeepCurrentValue();
				}
				else
				{
					if (optimizationSendToCpuProperty.HasValue && optimizationSendToCpuProperty.IsChangeInitiator && textBoxTiProperty.HasValue)
					{
						return textBoxTiProperty.Value;
					}
				}
				return null;
			});

			textBoxTiProperty.DisplayName = new MultiLanguageString(
					"IRateTextBoxDisplayName", typeof(TContSChartControlResources));
			textBoxTiProperty.ToolTip = this.GetToolTip("IRateTextBox", typeof(TContSChartControlResources));
			// The box shows its value in seconds, and its lower bound is the public property named
			// "C 0.000 s".
			textBoxTiProperty.DisplayUnit = Siemens.Welrator.Tech.Framework.Unit.Time.Second;
			textBoxTiProperty.CreateCalcDepTo(tiOnp).AddReason(TFPPs.Upp, TFPPs.Value).AddCondition(() => (bool)IsMonitoring == true && tiOnp.IsChangeInitiator);
			textBoxTiProperty.CreateCalcDepTo(tiOfflineProperty).AddReason(TFPPs.Upp, TFPPs.Value).AddCondition(() => (bool)IsMonitoring == false);
			textBoxTiProperty.CreateCalcDepTo(this.IsMonitoring).AddReason(TFPPs.Upp, TFPPs.Value).AddCondition(() => (bool)IsMonitoring == false);
			textBoxTiProperty.SetLowerLimit(this.GetPublicProperty("C 0.000 s"), false);
			// Same order as the gain box. Example: monitoring with TI?Online set to 20.0 shows
			// 20.0, whether or not a start value exists.
			textBoxTiProperty.ValueCalculator = () =>
			{
				if ((bool)IsMonitoring == false && tiOfflineProperty.HasValue)
				{
					return tiOfflineProperty.Value;
				}
				if (tiOnp.HasValue)
				{
					return tiOnp.Value;
				}
				else
				{
					return new KeepCurrentValue();
				}
			};
			textBoxTiProperty.CreateCalcDepTo(IsMonitoring).AddReason(TFPPs.Upp, TFPPs.State);
			textBoxTiProperty.ReadOnlyCalculator = () => (bool)IsMonitoring == false;
			textBoxTiProperty.EnableCalculator = () => true;


			// Two constant properties, 0.0 and 1.0, are registered as public properties so that
			// SetLimits can bind them as the quantifier box's lower and upper bounds.
			var propertyQuantifierLowerLimit = new ToConstantProperty<float>(
				"QuantifierLowerLimit",
				this,
				0.0f);

			var propertyQuantifierUpperLimit = new ToConstantProperty<float>(
				"QuantifierUpperLimit",
				this,
				1.0f);


			this.AddPublicProperty(propertyQuantifierLowerLimit);
			this.AddPublicProperty(propertyQuantifierUpperLimit);

			// PFAC_SP repeats the gain pattern, with the box also bounded by the two quantifier
			// limit constants.
			var textBoxQuantifierProperty = new VolatileProperty<float>("textBoxQuantifier", this);

			this.AddPublicProperty(textBoxQuantifierProperty);
			var quantifierOfflineProperty = this.GetPublicProperty("PFAC_SP?StartValue");
			var quantifierOnp = this.GetPublicProperty("PFAC_SP?Online");
			quantifierOnp.CreateCalcDepTo(optimizationSendToCpuProperty).AddReason(TFPPs.Upp, TFPPs.Value).
						AddCondition(() => (bool)this.IsMonitoring == true && optimizationSendToCpuProperty.IsChangeInitiator);
			quantifierOnp.CreateCalcDepTo(textBoxQuantifierProperty).AddReason(TFPPs.Upp, TFPPs.Value).
						AddCondition(() => (bool)this.IsMonitoring == true && optimizationSendToCpuProperty.IsChangeInitiator);
			// The box value reaches PFAC_SP?Online only on a button-initiated recalculation;
			// otherwise KeepCurrentValue is returned.
			quantifierOnp.ValueCalculator = new Func<object>(() =>
			{
				if (!(optimizationSendToCpuProperty.IsChangeInitiator))
				{
					return new KeepCurrentValue();
				}
				else
				{
					if (optimizationSendToCpuProperty.HasValue && optimizationSendToCpuProperty.IsChangeInitiator && textBoxQuantifierProperty.HasValue)
					{
						return textBoxQuantifierProperty.Value;
					}
				}
				return null;
			});

			textBoxQuantifierProperty.DisplayName = new MultiLanguageString(
					"QuantifierTextBoxDisplayName", typeof(TContSChartControlResources));
			textBoxQuantifierProperty.ToolTip = this.GetToolTip("QuantifierTextBox", typeof(TContSChartControlResources));
			textBoxQuantifierProperty.CreateCalcDepTo(quantifierOnp).AddReason(TFPPs.Upp, TFPPs.Value).AddCondition(() => (bool)IsMonitoring == true && quantifierOnp.IsChangeInitiator);
			textBoxQuantifierProperty.CreateCalcDepTo(quantifierOfflineProperty).AddReason(TFPPs.Upp, TFPPs.Value).AddCondition(() => (bool)IsMonitoring == false);
			textBoxQuantifierProperty.CreateCalcDepTo(this.IsMonitoring).AddReason(TFPPs.Upp, TFPPs.Value).AddCondition(() => (bool)IsMonitoring == false);
			textBoxQuantifierProperty.SetLimits(propertyQuantifierLowerLimit, propertyQuantifierUpperLimit, false, false);
			// Same offline-first, then online, then keep order as the gain and TI boxes.
			textBoxQuantifierProperty.ValueCalculator = () =>
			{
				if ((bool)IsMonitoring == false && quantifierOfflineProperty.HasValue)
				{
					return quantifierOfflineProperty.Value;
				}
				if (quantifierOnp.HasValue)
				{
					return quantifierOnp.Value;
				}
				else
				{
					return new KeepCurrentValue();
				}
			};
			textBoxQuantifierProperty.CreateCalcDepTo(IsMonitoring).AddReason(TFPPs.Upp, TFPPs.State);
			textBoxQuantifierProperty.ReadOnlyCalculator = () => (bool)IsMonitoring == false;
			textBoxQuantifierProperty.EnableCalculator = () => true;

			optimizationSendToCpuProperty.DisplayName = new MultiLanguageString(
					"SendOptimizationValuesToCPUButtonDisplayName", typeof(TContSChartControlResources));
			optimizationSendToCpuProperty.ToolTip = this.GetToolTip("SendOptimizationValuesToCPUButton", typeof(TContSChartControlResources));

			// Each text box marks the button dirty on a change (Uip, Dirty), so the button's
			// enable state follows the boxes' values and error states. Monitoring changes do the
			// same with an Upp reason.
			optimizationSendToCpuProperty.CreateCalcDepTo(textBoxTiProperty).AddReason(TFPPs.Uip, TFPPs.Dirty);
			optimizationSendToCpuProperty.CreateCalcDepTo(textBoxGainProperty).AddReason(TFPPs.Uip, TFPPs.Dirty);
			optimizationSendToCpuProperty.CreateCalcDepTo(textBoxQuantifierProperty).AddReason(TFPPs.Uip, TFPPs.Dirty);
			optimizationSendToCpuProperty.CreateCalcDepTo(this.IsMonitoring).AddReason(TFPPs.Upp, TFPPs.Dirty);

			optimizationSendToCpuProperty.ReadOnlyCalculator = () => false;

			// The && chain binds tighter than ?:, so the button is enabled only while monitoring
			// and only when all three boxes hold values and none is erroneous. Example:
			// monitoring, but the TI box is erroneous, so the button is disabled.
			optimizationSendToCpuProperty.EnableCalculator = () =>
				!textBoxTiProperty.IsErroneous &&
				!textBoxGainProperty.IsErroneous &&
				!textBoxQuantifierProperty.IsErroneous &&
					textBoxTiProperty.HasValue &&
					textBoxGainProperty.HasValue &&
					textBoxQuantifierProperty.HasValue ? (bool)IsMonitoring : false;

			this.AddPublicProperty(optimizationSendToCpuProperty);


			// LMNS_ON?Online is the manual-output switch. It is always writable, enabled only
			// while monitoring, and gates the LMNUP and LMNDN buttons below.
			var lmnsOnp = this.GetPublicProperty("LMNS_ON?Online");

			lmnsOnp.DisplayName = new MultiLanguageString(
					"ManualOutputCheckBoxDisplayName", typeof(TContSChartControlResources));
			lmnsOnp.ToolTip = this.GetToolTip("ManualOutputCheckBox", typeof(TContSChartControlResources));

			lmnsOnp.ReadOnlyCalculator = () => false;
			lmnsOnp.CreateCalcDepTo(IsMonitoring).AddReason(TFPPs.Upp, TFPPs.Dirty);
			lmnsOnp.EnableCalculator = () => (bool)this.IsMonitoring;

			// ForceUsage is set on this property, as on SP_INT?Online, PV?Online and the
			// calculated trace signal.
			lmnsOnp.ForceUsage = true;


			//LMNUP
			var qoOnp = this.GetPublicProperty("LMNUP?Online");

			qoOnp.ToolTip = this.GetToolTip("ControlValueUpButton", typeof(TContSChartControlResources));

			// The custom facade factory presents LMNUP?Online as an iconic push button rather than
			// a default control.
			qoOnp.AddService(typeof(ICustomFacadeFactory), new CustomFacadeFactory<PushButtonFacade<IconicButton>>());

			// Two dependencies on LMNS_ON with different reasons, Upp/Dirty and TD/TD, refresh
			// this button whenever the manual-output switch changes.
			qoOnp.CreateCalcDepTo(lmnsOnp).AddReason(TFPPs.Upp, TFPPs.Dirty);
			qoOnp.CreateCalcDepTo(lmnsOnp).AddReason(TFPPs.TD, TFPPs.TD);

			// The button is enabled only when LMNS_ON has a value and that value is true. It is
			// read-only whenever LMNS_ON is read-only.
			qoOnp.EnableCalculator = () => lmnsOnp.HasValue && (bool)lmnsOnp.Value;
			qoOnp.ReadOnlyCalculator = () => lmnsOnp.HasValue && lmnsOnp.ReadOnly;


			//LMNDN
			var qpOnp = this.GetPublicProperty("LMNDN?Online");

			qpOnp.ToolTip = this.GetToolTip("ControlValueDownButton", typeof(TContSChartControlResources));

			// LMNDN mirrors LMNUP: it uses the same push-button facade and the same gating by
			// LMNS_ON.
			qpOnp.AddService(typeof(ICustomFacadeFactory), new CustomFacadeFactory<PushButtonFacade<IconicButton>>());

			qpOnp.CreateCalcDepTo(lmnsOnp).AddReason(TFPPs.Upp, TFPPs.Dirty);
			qpOnp.CreateCalcDepTo(lmnsOnp).AddReason(TFPPs.TD, TFPPs.TD);

			qpOnp.EnableCalculator = () => lmnsOnp.HasValue && (bool)lmnsOnp.Value;
			qpOnp.ReadOnlyCalculator = () => lmnsOnp.HasValue && lmnsOnp.ReadOnly;

			//QLMNUP
			var qlmnupOnp = this.GetPublicProperty("QLMNUP?Online");

			// QLMNUP and QLMNDN are the up/down output indicators, enabled only while monitoring.
			// They also feed the calculated trace signal further down.
			qlmnupOnp.DisplayName = new MultiLanguageString(
					"ControlValueUpLEDDisplayName", typeof(TContSChartControlResources));
			qlmnupOnp.ToolTip = this.GetToolTip("ControlValueUpLED", typeof(TContSChartControlResources));

			qlmnupOnp.CreateCalcDepTo(IsMonitoring).AddReason(TFPPs.Upp, TFPPs.Dirty);

			qlmnupOnp.EnableCalculator = () => (bool)IsMonitoring;

			//QLMNDN
			var qlmndnOnp = this.GetPublicProperty("QLMNDN?Online");

			qlmndnOnp.DisplayName = new MultiLanguageString(
					"ControlValueDownLEDDisplayName", typeof(TContSChartControlResources));
			qlmndnOnp.ToolTip = this.GetToolTip("ControlValueDownLED", typeof(TContSChartControlResources));

			qlmndnOnp.CreateCalcDepTo(IsMonitoring).AddReason(TFPPs.Upp, TFPPs.Dirty);

			qlmndnOnp.EnableCalculator = () => (bool)IsMonitoring;


			// The upper and lower stop indicators are always enabled and have no dependencies of
			// their own.
			var qqProperty = this.GetPublicProperty("LMNR_HS?Online");

			qqProperty.DisplayName = new MultiLanguageString(
					"UpperStopLEDDisplayName", typeof(TContSChartControlResources));
			qqProperty.ToolTip = this.GetToolTip("UpperStopLED", typeof(TContSChartControlResources));
			qqProperty.EnableCalculator = () => true;


			var qsProperty = this.GetPublicProperty("LMNR_LS?Online");

			qsProperty.DisplayName = new MultiLanguageString(
					"LowerStopLEDDisplayName", typeof(TContSChartControlResources));
			qsProperty.ToolTip = this.GetToolTip("LowerStopLED", typeof(TContSChartControlResources));
			qsProperty.EnableCalculator = () => true;

			// SP_ON is a volatile switch that starts false. It makes the setpoint box writable and
			// enables the send-current-values button, and is itself enabled only while monitoring.
			var spOn = new VolatileProperty<bool>("SP_ON", this, false);

			spOn.DisplayName = new MultiLanguageString(
				"ManualSetpointCheckBoxDisplayName", typeof(TContSChartControlResources));

			spOn.ToolTip = this.GetToolTip("ManualSetpointCheckBox", typeof(TContSChartControlResources));

			spOn.CreateCalcDepTo(this.IsMonitoring).AddReason(TFPPs.Upp, TFPPs.Dirty);
			spOn.EnableCalculator = () => (bool)this.IsMonitoring;

			spOn.ReadOnlyCalculator = () => false;

			this.AddPublicProperty(spOn);

			// This property is created before the setpoint box because SP_INT?Online's
			// dependencies and value calculator capture it. It is registered as a public property
			// later, after its tooltip and calculators are set.
			var currentValuesSendToCpuProperty = new VolatileProperty<bool>("SendCurrentValuesToCPUButton", this, false);

			//Property for textBoxSpInt
			var textBoxSpIntProperty = new VolatileProperty<float>("textBoxSpInt", this);

			this.AddPublicProperty(textBoxSpIntProperty);
			var spIntOfflineProperty = this.GetPublicProperty("SP_INT?StartValue");
			var spIntOnProperty = this.GetPublicProperty("SP_INT?Online");
			spIntOnProperty.ForceUsage = true;
			// The same send pattern as for the gain, but the trigger is the send-current-values
			// button, not the optimization button.
			spIntOnProperty.CreateCalcDepTo(currentValuesSendToCpuProperty).AddReason(TFPPs.Upp, TFPPs.Value).
						AddCondition(() => (bool)this.IsMonitoring == true && currentValuesSendToCpuProperty.IsChangeInitiator);
			spIntOnProperty.CreateCalcDepTo(textBoxSpIntProperty).AddReason(TFPPs.Upp, TFPPs.Value).
						AddCondition(() => (bool)this.IsMonitoring == true && currentValuesSendToCpuProperty.IsChangeInitiator);
			// Only a recalculation started by the send-current-values button copies the setpoint
			// box into SP_INT?Online. Any other trigger returns KeepCurrentValue.
			spIntOnProperty.ValueCalculator = new Func<object>(() =>
			{
				if (!(currentValuesSendToCpuProperty.IsChangeInitiator))
				{
					return new KeepCurrentValue();
				}
				else
				{
					if (currentValuesSendToCpuProperty.HasValue && currentValuesSendToCpuProperty.IsChangeInitiator && textBoxSpIntProperty.HasValue)
					{
						return textBoxSpIntProperty.Value;
					}
				}
				return null;
			});
			textBoxSpIntProperty.DisplayName = new MultiLanguageString(
					"SetpointTextBoxDisplayName", typeof(TContSChartControlResources));
			textBoxSpIntProperty.ToolTip = this.GetToolTip("SetpointTextBox", typeof(TContSChartControlResources));
			// A change of SP_ON refreshes the box through the TD reason, so its read-only state
			// follows the switch.
			textBoxSpIntProperty.CreateCalcDepTo(spOn).AddReason(TFPPs.Upp, TFPPs.TD);
			// The box follows SP_INT?Online without the IsChangeInitiator condition the other
			// boxes use, but excludes updates that arrive through the send button's path.
			textBoxSpIntProperty.CreateCalcDepTo(spIntOnProperty).AddReason(TFPPs.Upp, TFPPs.Value).AddPathExclude(currentValuesSendToCpuProperty);
			textBoxSpIntProperty.CreateCalcDepTo(spIntOfflineProperty).AddReason(TFPPs.Upp, TFPPs.Value).AddCondition(() => (bool)IsMonitoring == false);
			textBoxSpIntProperty.CreateCalcDepTo(this.IsMonitoring).AddReason(TFPPs.Upp, TFPPs.Value).AddCondition(() => (bool)IsMonitoring == false);

			// Unlike the other boxes, the online value wins while monitoring, and the start value
			// is used only while not monitoring. Example: monitoring, no online value, start value
			// 50, so the box keeps its current value and does not show 50.
			textBoxSpIntProperty.ValueCalculator = () =>
			{
				if ((bool)IsMonitoring == true && spIntOnProperty.HasValue)
				{
					return spIntOnProperty.Value;
				}
				if ((bool)IsMonitoring == false && spIntOfflineProperty.HasValue)
				{
					return spIntOfflineProperty.Value;
				}
				return new KeepCurrentValue();
			};
			textBoxSpIntProperty.CreateCalcDepTo(IsMonitoring).AddReason(TFPPs.Upp, TFPPs.State);

			// The box is read-only unless SP_ON is true; with SP_ON true it is read-only only
			// while not monitoring. Example: SP_ON true and monitoring gives an editable box, and
			// SP_ON without a value gives a read-only box.
			textBoxSpIntProperty.ReadOnlyCalculator = () => spOn.HasValue && spOn.Value ? (bool)IsMonitoring == false : true;
			textBoxSpIntProperty.EnableCalculator = () => true;


			// The process value box uses the same offline/online selection as the gain box, but is
			// always read-only and so only displays the value.
			var pvProperty = new VolatileProperty<float>("textBoxPv", this);
			this.AddPublicProperty(pvProperty);
			var pvOnProperty = this.GetPublicProperty("PV?Online");
			pvOnProperty.ForceUsage = true;
			var pvOfflineProperty = this.GetPublicProperty("PV?StartValue");

			pvProperty.DisplayName = new MultiLanguageString(
					"InputTextBoxDisplayName", typeof(TContSChartControlResources));
			pvProperty.ToolTip = this.GetToolTip("InputTextBox", typeof(TContSChartControlResources));
			// The box takes a new online PV only when PV?Online itself started the change while
			// monitoring.
			pvProperty.CreateCalcDepTo(pvOnProperty).AddReason(TFPPs.Upp, TFPPs.Value).AddCondition(() => (bool)IsMonitoring == true && pvOnProperty.IsChangeInitiator);
			pvProperty.CreateCalcDepTo(pvOfflineProperty).AddReason(TFPPs.Upp, TFPPs.Value).AddCondition(() => (bool)IsMonitoring == false);
			pvProperty.CreateCalcDepTo(this.IsMonitoring).AddReason(TFPPs.Upp, TFPPs.Value).AddCondition(() => (bool)IsMonitoring == false);

			// polling pv if online (CPU requested this behavior because of the longer cycle time)
			pvProperty.ValueCalculator = () =>
			{
				if ((bool)this.IsMonitoring == false && pvOfflineProperty.HasValue)
				{
					return pvOfflineProperty.Value;
				}
				if (pvOnProperty.HasValue)
				{
					return pvOnProperty.Value;
				}

				return new KeepCurrentValue();
			};
			pvProperty.CreateCalcDepTo(IsMonitoring).AddReason(TFPPs.Upp, TFPPs.State);

			// readonly as requested by the CPU team as the PV can currently not be calculated on the CPU
			pvProperty.ReadOnlyCalculator = () => true;
			pvProperty.EnableCalculator = () => true;

			currentValuesSendToCpuProperty.ToolTip = this.GetToolTip("SendCurrentValuesToCPUButton", typeof(TContSChartControlResources));


			// Changes of SP_ON, or of the setpoint box through Upp or Udp, mark the button dirty,
			// so its enable state is recalculated.
			currentValuesSendToCpuProperty.CreateCalcDepTo(spOn).AddReason(TFPPs.Upp, TFPPs.Dirty);
			currentValuesSendToCpuProperty.CreateCalcDepTo(textBoxSpIntProperty).AddReason(TFPPs.Upp | TFPPs.Udp, TFPPs.Dirty);

			currentValuesSendToCpuProperty.ReadOnlyCalculator = () => false;

			// The button is enabled only when the setpoint box is valid and has a value and SP_ON
			// is true. IsMonitoring is not checked here directly, but SP_ON is enabled only while
			// monitoring.
			currentValuesSendToCpuProperty.EnableCalculator = () => !textBoxSpIntProperty.IsErroneous && textBoxSpIntProperty.HasValue && spOn.HasValue ? spOn.Value : false;

			this.AddPublicProperty(currentValuesSendToCpuProperty);

			// for the database
			var manipulatedValueProperty = new VolatileProperty<int>("CalculatedTraceSignal?Online", this, 0);
			// Combines the up and down indicators into one integer signal that the tracing stores
			// as the manipulated value.
			manipulatedValueProperty.DisplayName = new MultiLanguageString("LMN");
			manipulatedValueProperty.CreateCalcDepTo(qlmnupOnp).AddReason(TFPPs.Upp, TFPPs.Value);
			manipulatedValueProperty.CreateCalcDepTo(qlmndnOnp).AddReason(TFPPs.Upp, TFPPs.Value);

			// The result is null unless both indicators have values. Convert.ToInt32 maps true to
			// 1 and false to 0, so up only gives 100, down only gives -100, and neither or both
			// give 0. This fits the -100 to 100 trace range set in ConfigureSignals.
			manipulatedValueProperty.ValueCalculator = new Func<object>(() =>
			{
				if ((qlmnupOnp.HasValue && qlmndnOnp.HasValue))
				{
					return (Convert.ToInt32(qlmnupOnp.Value) * 100 + Convert.ToInt32(qlmndnOnp.Value) * -100);
				}
				return null;
			});
			manipulatedValueProperty.ForceUsage = true;
			// needed, because otherwise this value can't be matched to a database column
			this.AddPublicProperty(manipulatedValueProperty);
		}

		/// <summary>
		///   Setzt den Standardstatus für die Trace Button Anzeige. 
		/// </summary>
		/// <param name="viewState"></param>
		private void SetTraceButtonState(bool viewState)
		{
			// Writes the requested state into the HeaderViewState property; ViewLoad passes true
			// and ViewClosed passes false.
			var propSettingHeaderVisibility = this.GetPublicProperty("HeaderViewState");
			propSettingHeaderVisibility.PropertyValue = viewState;
		}

		/// <summary>
		///   InitViewClosed
		/// </summary>
		internal override void ViewClosed()
		{
			// stop Tracing when the commissioning view is closed
			SetTraceButtonState(false);
			// The header state is reset before the base class handles the close.
			base.ViewClosed();
		}

		/// <summary>
		///   InitViewLoad
		/// </summary>
		internal override void ViewLoad()
		{
			// start Tracing when the commissioning view is loaded
			SetTraceButtonState(true);

			// The header state is set before the base class handles the load.
			base.ViewLoad();
		}


		/// <summary>
		/// Initializes the tracing and configures the signals.
		/// </summary>
		public override void ConfigTracing()
		{
			// The trace presenter is initialized with the record-signal XML first.
			// ConfigureSignals then labels whatever signals the presenter's current container
			// holds.
			this.GetTracing().InitializeTracePresenterLogic(this.CreateRecordSignalXml());

			this.ConfigureSignals();
		}

		/// <summary>
		/// configure signals "Setpoint",  "ProcessValue", "ManipulatedValue" 
		/// </summary>
		public override void ConfigureSignals()
		{
			// Set Name, Color and Min Max Values
			string[] seriesLabels = { this.Setpoint + "?Online", this.ProcessValue + "?Online", this.ManipulatedValue + "?Online" };
			// Labels, colors and ranges are indexed by SignalId, so ids 0, 1 and 2 map to
			// setpoint, process value and manipulated value. With the constructor's names, the
			// labels are "SP_INT?Online", "PV?Online" and "CalculatedTraceSignal?Online". Any
			// other id throws IndexOutOfRangeException.
			System.Drawing.Color[] seriesColors = { PidConst.c_SP_INT_Color, PidConst.c_PV_Color, PidConst.c_LMN_Color };

			// The first two signals get a visible range of 0 to 100. The third gets -100 to 100,
			// matching the ±100 values of the calculated signal.
			double[] minVisibleY = { 0, 0, -100 };
			double[] maxVisibleY = { 100, 100, 100 };

			// If the tracing, its presenter or its current signal container is missing, no signal
			// is configured and nothing is thrown.
			if ((this.GetTracing() != null) && (this.GetTracing().TracePresenter != null) && (this.GetTracing().TracePresenter.CurrentSignalContainer != null))
			{
				foreach (Siemens.TechTrace.Editor.Interfaces.Presentation.ISignal sig in this.GetTracing().TracePresenter.CurrentSignalContainer.Signals)
				{
					sig.Label = seriesLabels[sig.SignalId];
					sig.DisplayColor = seriesColors[sig.SignalId];

					//set min & max values
					sig.MinVisibleY = minVisibleY[sig.SignalId];
					sig.MaxVisibleY = maxVisibleY[sig.SignalId];
				}
			}
		}

		#region IExpertList Members


		/// <summary>
		/// Checks if the ExpertList is suported for that ICoreObject.
		/// </summary>
		/// <param name="coreObject">Design Core object.</param>
		/// <returns>true, if the ExpertList is suported otherwise, false.</returns>
		public bool IsSupported(ICoreObject coreObject)
		{
			// Reports support for every core object without inspecting it.
			return true;
		}

		/// <summary>
		/// Provides tooltip of the ExpertList columns
		/// </summary>
		/// <param name="columnHeader">The expertlist column, for which the tooltip should be retrieved.</param>
		/// <returns>Tooltip in two languages (index 0 = english; index 1 = the current language in system)</returns>
		public MultiLanguageString GetColumnHeaderToolTip(string columnHeader)
		{
			// Defers to the base class's column tooltip lookup.
			return base.GetColumnHeaderToolTip(columnHeader);
		}

		/// <summary>
		/// Provides context-sensitive help id of the ExpertList columns
		/// </summary>
		/// <param name="columnHeader">The expertlist column, for which the help id should be retrieved.</param>
		/// <returns>Context-sensitive help id</returns>
		public MultiLanguageString GetColumnHeaderHelpId(string columnHeader)
		{
			// Defers to the base class's column help-id lookup.
			return base.GetColumnHeaderHelpId(columnHeader);
		}

		/// <summary>
		/// Provides tooltip for property in the commissioning view and in the configuration tooltip of the expert list
		/// </summary>
		/// <param name="pa">IPropertyAdapter of the property for which the tooltip should be provided</param>
		/// <param name="domainClass">The domain class is used to find the correct fox rule, indents the tooltip, if there are multiple rules</param>
		/// <returns>Tooltip in two languages (index 0 = english; index 1 = the current language in system)</returns>
		public MultiLanguageString GetParameterToolTip(ITfpProperty pa, Siemens.Welrator.Tech.Framework.Domain.DomainClass domainClass)
		{
			// Ignores both arguments and returns the parameterless overload's result.
			return this.GetParameterToolTip();
		}

		/// <summary>
		/// Provides context-sensitive help id for property in the commissioning view and in the configuration context-sensitive help of the expert list 
		/// </summary>
		/// <param name="pa">IPropertyAdapter of the property for which the context-sensitive help id should be provided</param>
		/// <param name="domainClass">The domain class is used to find the correct fox rule, indents the context-sensitive help id, if there are multiple rules</param>
		/// <returns>Context-sensitive help id</returns>
		public MultiLanguageString GetParameterHelpId(ITfpProperty pa, Siemens.Welrator.Tech.Framework.Domain.DomainClass domainClass)
		{
			// Ignores both arguments and returns the parameterless overload's result.
			return this.GetParameterHelpId();
		}

		/// <summary>
		/// Gets the functional view ids.
		/// </summary>
		/// <param name="coreObject">
		///   The core object, for which the function view should be constructed.
		/// </param>
		/// <returns>
		///   List of the function view ids.
		/// </returns>
		public IList<string> GetFunctionalViewIds(ICoreObject coreObject)
		{
			// The only functional view offered is the TContS commissioning composite control.
			return new List<string>
		       {
		       	"Siemens.Welrator.Tech.PIDClassic.FB.TContS.Commissioning.CompositeControl"
		       };
		}

		/// <summary>
		/// Gets the functional view properties.
		/// </summary>
		/// <param name="coreObject">
		///   The core object, for which the function view are constructed.
		/// </param>
		/// <param name="viewId">
		///   The view id of the concrete function view.
		/// </param>
		/// <returns>
		///   List of the ids of the properties relevant for the function view.
		/// </returns>
		public IList<string> GetFunctionalViewProperties(ICoreObject coreObject, string viewId)
		{
			// Lists the twelve Online block parameters used by the commissioning view. The
			// volatile text-box and button properties created in SetupCommissioningDomainClass are
			// not part of this list.
			return new List<string>
		       {
				  "GAIN?Online",
				  "TI?Online",
				  "PFAC_SP?Online",
				  "SP_INT?Online",
				  "PV?Online",
				  "LMNR_HS?Online",	 
				  "LMNR_LS?Online",
				  "QLMNUP?Online",
				  "QLMNDN?Online",
				  "LMNS_ON?Online",
				  "LMNUP?Online",
				  "LMNDN?Online",
		       };
		}

		/// <summary>
		/// Determines whether the automatic configuration databinding.
		/// </summary>
		/// <param name="coreObject">The core object.</param>
		/// <returns>
		///   <c>true</c> if the automatic configuration databinding; otherwise, <c>false</c>.
		/// </returns>
		public bool IsAutomaticConfigurationDataBinding(ICoreObject coreObject)
		{
			// Automatic configuration data binding is reported for every core object.
			return true;
		}

		/// <summary>
		/// Called when an expert list has been created.
		/// </summary>
		/// <param name="coreObject">The core object.</param>
		/// <param name="dataSource">The data source.</param>
		public void OnExpertListCreated(ICoreObject coreObject, IExlGridDataSource dataSource)
		{
		}

		/// <summary>
		/// Acts only on the "Functional View" hierarchy with a non-null data source; any other
		/// hierarchy, or a null source, returns at once.
		/// </summary>
		public void OnHierarchyCreated(string hierarchyIdentifier, ICoreObject coreObject, IExlGridDataSource dataSource)
		{
			if (hierarchyIdentifier != "Functional View" || dataSource == null)
			{
				return;
			}

			// field is currently not supported by tec-functions, so ignore it
			this.MoveProperties(dataSource, "PV?Online", "DISV?Online");
		}


		#endregion
        /// <summary>
        /// Builds the configuration-dialog properties. Each one is tied to a dialog type found by
        /// name, and gets limits, units and enumerations; the process-value scaling fields are
        /// enabled only when PVPER_ON is true.
        /// </summary>
        private void SetupConfigurationDomainClass()
        {
			// A constant 1.0 of TypeClass.Real, registered as a public property so it can serve as
			// PFAC_SP's upper limit below.
			var one = new ToConstantProperty<float>(
                            "C 1.0",
                            this,
                            1.0f,
                            TypeClass.Real);

			this.AddPublicProperty(one);
			// The dialog type name is built from DialogResourceNamespace and ToDbName.
			// Type.GetType returns null when no such type is found.
			var errorSignalDialog = System.Type.GetType(DialogResourceNamespace + this.ToDbName + @"ConfigurationErrorSignalCreation");
            var pvPerOnP = this.GetToConfigurationProperty<bool>(@"PVPER_ON", "ProcessValueSource", errorSignalDialog);
            // Maps the two bool values of PVPER_ON to resource keys for its combo box entries.
            pvPerOnP.EnumerationData = new EnumPropertyData(
                    new Dictionary<IConvertible, string> { 
						{ false, "ProcessValueSourceComboBoxValue0" }, 
						{ true, "ProcessValueSourceComboBoxValue1" } },
                            typeof(TContCPConfigurationErrorSignalCreation));

			var perModeProperty = this.GetToConfigurationProperty<short>(@"PER_MODE", "SensorType", errorSignalDialog);

            perModeProperty.CreateCalcDepTo(pvPerOnP).AddReason(TFPPs.Upp, TFPPs.Dirty);

            // PER_MODE is enabled only when PVPER_ON has a value and that value is true; the
            // dependency above refreshes it when PVPER_ON changes.
            perModeProperty.EnableCalculator = () => pvPerOnP.HasValue && pvPerOnP.Value;
            // Maps the short values 0, 1 and 2 to the sensor-type combo box resource keys.
            perModeProperty.EnumerationData = new EnumPropertyData(new Dictionary<IConvertible, string> { { (Int16)0, "SensorTypeComboBoxValue0" }, { (Int16)1, "SensorTypeComboBoxValue1" }, { (Int16)2, "SensorTypeComboBoxValue2" } }, typeof(TContSConfigurationErrorSignalCreation));

            perModeProperty.CreateCalcDepTo(perModeProperty).AddReason(TFPPs.Upp, TFPPs.Udp);
			perModeProperty.CreateCalcDepTo(perModeProperty).AddReason(TFPPs.Dirty, TFPPs.Udp);

			var pvFacProperty = this.GetToConfigurationProperty<float>(
                        @"PV_FAC", "Factor", errorSignalDialog);

            pvFacProperty.CreateCalcDepTo(pvPerOnP).AddReason(TFPPs.Upp, TFPPs.Dirty);
	
			// The cast reads the untyped Value so it can be tested for null before the typed bool
			// is read. No value leaves PV_FAC disabled.
			pvFacProperty.EnableCalculator = () => ((ITfpProperty)pvPerOnP).Value == null ? false : pvPerOnP.Value;

            var pvOffsProperty = this.GetToConfigurationProperty<float>(
                        @"PV_OFFS", "Offset", errorSignalDialog);

            pvOffsProperty.CreateCalcDepTo(pvPerOnP).AddReason(TFPPs.Upp, TFPPs.Dirty);

            // PV_OFFS uses the same enable rule as PV_FAC.
            pvOffsProperty.EnableCalculator = () => ((ITfpProperty)pvPerOnP).Value == null ? false : pvPerOnP.Value;

			var deadBandWidth = this.GetToConfigurationProperty<float>(
						"DEADB_W", "DeadBandWidth", errorSignalDialog);

			// The dead-band width is bounded below by the public property named "C 0.0".
			deadBandWidth.SetLowerLimit(this.GetPublicProperty("C 0.0"), false);

			var controllerDialog = System.Type.GetType(DialogResourceNamespace + this.ToDbName + @"ConfigurationController");
            // The sample time is bounded below by the public property named "C 0.001 s" and is
            // shown in seconds.
            var cycleProperty = this.GetToConfigurationProperty<float>(@"CYCLE", "SampleTime", controllerDialog);
            cycleProperty.SetLowerLimit(this.GetPublicProperty("C 0.001 s"), false);
            cycleProperty.DisplayUnit = Time.Second;

            var gainProperty = this.GetToConfigurationProperty<float>("GAIN", "ProportionalGain", controllerDialog);

			var quantifierSp = this.GetToConfigurationProperty<float>("PFAC_SP", "FactorForSetpointChange", controllerDialog);
			// PFAC_SP is bounded by "C 0.0" and the constant 1.0 created at the top of this
			// method.
			quantifierSp.SetLimits(this.GetPublicProperty("C 0.0"), one, false, false);

			var integratorResetTimeProperty = this.GetToConfigurationProperty<float>("TI", "ResetTime", controllerDialog);
            // The reset time is bounded below by "C 0.000 s" and is shown in seconds.
            integratorResetTimeProperty.SetLowerLimit(this.GetPublicProperty("C 0.000 s"), false);
            integratorResetTimeProperty.DisplayUnit = Time.Second;

            var manipulatedValueDialog = System.Type.GetType(DialogResourceNamespace + this.ToDbName + @"ConfigurationManipulatedValue");
            // The minimum pulse time and the minimum break time share the "C 0.000 s" lower bound
            // and are shown in seconds.
            var pulseTimeProperty = this.GetToConfigurationProperty<float>(
                        "PULSE_TM", "MinimumPulseTime", manipulatedValueDialog);
            pulseTimeProperty.SetLowerLimit(this.GetPublicProperty("C 0.000 s"), false);
            pulseTimeProperty.DisplayUnit = Time.Second;

            var minimumBreakTimeProperty = this.GetToConfigurationProperty<float>(
                        "BREAK_TM", "MinimumBreakTime", manipulatedValueDialog);
            minimumBreakTimeProperty.SetLowerLimit(this.GetPublicProperty("C 0.000 s"), false);
            minimumBreakTimeProperty.DisplayUnit = Time.Second;

            var motorActuatingTimeProperty = this.GetToConfigurationProperty<float>(
                        "MTR_TM", "MotorActuatingTime", manipulatedValueDialog);

            // The motor actuating time's lower limit is the CYCLE property itself, so the bound
            // follows the configured sample time. Example: CYCLE 0.5 s rejects an actuating time
            // below 0.5 s.
            motorActuatingTimeProperty.SetLowerLimit(cycleProperty, false);

            motorActuatingTimeProperty.DisplayUnit = Time.Second;
        }


        /// <summary>
        /// ToDbName is set before setup because SetupConfigurationDomainClass builds its dialog
        /// type names from it. Setpoint, ProcessValue and ManipulatedValue provide the trace labels
        /// used in ConfigureSignals. Start runs only after both setup methods have registered their
        /// properties.
        /// </summary>
        public DomainClass(ICoreObject coreObject) : base(coreObject)
		{
            // Database parameters:
            // spelling of PID_Temp.OB_PID_TEMP:=PID_Temp.? 
            // so every subclass has to overwrite it after calling the base 
            this.ToDbName = "TContS";

            this.Setpoint = "SP_INT";
            this.ProcessValue = "PV";
            // The manipulated value refers to the calculated trace signal from the commissioning
            // setup, not to a block parameter.
            this.ManipulatedValue = "CalculatedTraceSignal";

            this.GuiNameManipulatedValue = "QLMNUP / QLMNDN";

            this.SetupConfigurationDomainClass();

            this.SetupCommissioningDomainClass();
            this.Start();
        }
	}
	#endregion
}
