/*
 * Registers an axis's dynamics settings as public properties of the owning domain object and
 * derives read-only ramp times from them. DynamicsInventory creates each property and passes it
 * through GeneralDynamicsPropertyEnvelope, which registers it with the owner, sets its display
 * name and tooltip from a resource type, and can add a lower limit. Calculation dependencies then
 * tie properties to their inputs, so derived ramp times and unit texts are recalculated when those
 * inputs change. Unit texts for velocities and accelerations are built from the owner's
 * LabelLengthUnit.
 */
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources;
using Siemens.Welrator.Tech.EasyMotionControl.DomainLogic.Configuration;
using Siemens.Welrator.Tech.EasyMotionControl.DomainLogic.Tools;
using Siemens.Welrator.Tech.Framework.Domain;
using Siemens.Welrator.Tech.Framework.Property;
using System;

namespace Siemens.Welrator.Tech.EasyMotionControl.DomainLogic.Configuration
{
	/// <summary>
	/// Adds a fixed set of dynamics properties to the EmcDomainClass given at construction and
	/// shares its LabelLengthUnit and ReadOnlyLevel.
	/// </summary>
	internal class DynamicsProvider
	{
		private readonly EmcDomainClass owner;

		internal DynamicsProvider(EmcDomainClass owner)
		{
			this.owner = owner;
		}

		/// <summary>
		/// Registers the property with the owner before setting its display name and tooltip. The
		/// label, tooltip and help id are resource keys looked up against the given resource type.
		/// When setAutomaticLimit is true, the owner's property named "C 0.0" becomes the lower
		/// limit, and no upper limit is set. Derived ramp times pass false for both flags, so they
		/// get no limit and stay out of the compile list.
		/// </summary>
		internal void GeneralDynamicsPropertyEnvelope(ITfpProperty property, string label, string toolTip, string helpId, Type type, bool setAutomaticLimit = true, bool includeInCompileList = true)
		{
			owner.DoAddPublicProperty(property, includeInCompileList);
			property.DisplayName = MlsEnclose.ToMls(label, type);
			property.ToolTip = MlsEnclose.CreateTooltip(toolTip, helpId, type);
			if (setAutomaticLimit)
			{
				property.SetLimits(owner.GetPublicProperty("C 0.0"), null, true, false);
			}
		}

		internal void DynamicsInventory()
		{
			// The first five properties are bound to axis names. The ramp times further down are
			// created through CreateVolatile and do not take an axis name.
			ToConfigurationProperty<float> maxVelocity = new ToConfigurationProperty<float>("Ax.MaxVelocity", owner);
			ToConfigurationProperty<float> velocityOverride = new ToConfigurationProperty<float>("Ax.Override", owner);
			ToConfigurationProperty<float> maxAcceleration = new ToConfigurationProperty<float>("Ax.MaxAcceleration", owner);
			ToConfigurationProperty<float> maxDeceleration = new ToConfigurationProperty<float>("Ax.MaxDeceleration", owner);
			ToConfigurationProperty<float> sampleTime = new ToConfigurationProperty<float>("Ax.Sample_T", owner);
			ToConfigurationProperty<float> rampUpTime = ToConfigurationProperty<float>.CreateVolatile("RampUpTime", owner);
			ToConfigurationProperty<float> rampDownTime = ToConfigurationProperty<float>.CreateVolatile("RampDownTime", owner);
			GeneralDynamicsPropertyEnvelope(maxVelocity, "labelMaxVelocityText", "tbActiveMaxVelocityToolTip", "tbActiveMaxVelocityHelpID", typeof(DynamicGeneralResources));
			// The dependency on the length unit label drives the unit text set on the next line,
			// so it follows unit changes.
			maxVelocity.CreateCalcDepTo(owner.LabelLengthUnit).AddReason(TFPPs.Value, TFPPs.ValueUnit);
			// Gives, for example, "mm/s" when the label holds "mm", and no unit text when the
			// label has no value.
			maxVelocity.DisplayUnitTextCalculator = () => owner.LabelLengthUnit.HasValue ? (owner.LabelLengthUnit.Value + "/s") : null;
			maxVelocity.ReadOnlyIfMonitoringDerivations = owner.ReadOnlyLevel;
			// The manual velocity is bounded below by the "C 0.0" property and above by the
			// current maximum velocity, so a lower maximum velocity also tightens this range.
			owner.GetPublicProperty("Ax.ManVelocity?Configuration").SetLimits(owner.GetPublicProperty("C 0.0"), maxVelocity, false, false);
			// The override is a percentage. It skips the automatic limit so that it can get an
			// explicit 0 to 100 range instead.
			GeneralDynamicsPropertyEnvelope(velocityOverride, "labelVelocityOverrideText", "tbVelocityOverrideToolTip", "tbVelocityOverrideHelpID", typeof(DynamicGeneralResources), setAutomaticLimit: false);
			velocityOverride.DisplayUnitTextCalculator = () => "%".ToMls();
			velocityOverride.SetLimits(owner.GetPublicProperty("C 0.0"), owner.GetPublicProperty("C 100.0"), false, false);
			velocityOverride.ReadOnlyIfMonitoringDerivations = owner.ReadOnlyLevel;
			GeneralDynamicsPropertyEnvelope(maxAcceleration, "labelAccelerationText", "tbAccelerationToolTip", "tbAccelerationHelpID", typeof(DynamicGeneralResources));
			maxAcceleration.CreateCalcDepTo(owner.LabelLengthUnit).AddReason(TFPPs.Value, TFPPs.ValueUnit);
			maxAcceleration.DisplayUnitTextCalculator = () => owner.LabelLengthUnit.HasValue ? (owner.LabelLengthUnit.Value + "/s²") : null;
			maxAcceleration.ReadOnlyIfMonitoringDerivations = owner.ReadOnlyLevel;
			GeneralDynamicsPropertyEnvelope(maxDeceleration, "labelDecelerationText", "tbDecelerationToolTip", "tbDecelerationHelpID", typeof(DynamicGeneralResources));
			maxDeceleration.CreateCalcDepTo(owner.LabelLengthUnit).AddReason(TFPPs.Value, TFPPs.ValueUnit);
			maxDeceleration.DisplayUnitTextCalculator = () => owner.LabelLengthUnit.HasValue ? (owner.LabelLengthUnit.Value + "/s²") : null;
			maxDeceleration.ReadOnlyIfMonitoringDerivations = owner.ReadOnlyLevel;
			GeneralDynamicsPropertyEnvelope(sampleTime, "labelScanTimeText", "tbScanTimeToolTip", "tbScanTimeHelpID", typeof(DynamicGeneralResources));
			sampleTime.DisplayUnitTextCalculator = () => "s".ToMls();
			sampleTime.ReadOnlyIfMonitoringDerivations = owner.ReadOnlyLevel;
			// Ramp-up time is computed, never entered. It depends on maximum velocity, override
			// and acceleration, so a change to any of them recalculates it.
			GeneralDynamicsPropertyEnvelope(rampUpTime, "labelRampUpTimeText", "tbRampUpTimeToolTip", "tbRampUpTimeHelpID", typeof(DynamicGeneralResources), setAutomaticLimit: false, includeInCompileList: false);
			rampUpTime.CreateCalcDepTo(maxVelocity).AddReason(TFPPs.Value, TFPPs.Value);
			rampUpTime.CreateCalcDepTo(velocityOverride).AddReason(TFPPs.Value, TFPPs.Value);
			rampUpTime.CreateCalcDepTo(maxAcceleration).AddReason(TFPPs.Value, TFPPs.Value);
			// Time to reach the overridden velocity at maximum acceleration. Example: 100 length
			// units per second at 50 % override with acceleration 25 gives 100 × 0.5 / 25 = 2 s.
			// While any input has no value, the property's default is returned. A zero
			// acceleration yields float infinity, or NaN if the numerator is also zero, rather
			// than an exception.
			rampUpTime.ValueCalculator = () => (!maxVelocity.HasValue || !velocityOverride.HasValue || !maxAcceleration.HasValue) ? rampUpTime.DefaultValue : ((object)(float)(maxVelocity.Value * (velocityOverride.Value / 100f) / maxAcceleration.Value));
			rampUpTime.ReadOnlyCalculator = () => true;
			rampUpTime.DisplayUnitTextCalculator = () => "s".ToMls();
			GeneralDynamicsPropertyEnvelope(rampDownTime, "labelRampDownTimeText", "tbRampDownTimeToolTip", "tbRampDownTimeHelpID", typeof(DynamicGeneralResources), setAutomaticLimit: false, includeInCompileList: false);
			rampDownTime.CreateCalcDepTo(maxVelocity).AddReason(TFPPs.Value, TFPPs.Value);
			rampDownTime.CreateCalcDepTo(velocityOverride).AddReason(TFPPs.Value, TFPPs.Value);
			rampDownTime.CreateCalcDepTo(maxDeceleration).AddReason(TFPPs.Value, TFPPs.Value);
			// Same formula as ramp-up time, but divided by maximum deceleration. Example: 100 ×
			// 0.5 / 50 = 1 s.
			rampDownTime.ValueCalculator = () => (!maxVelocity.HasValue || !velocityOverride.HasValue || !maxDeceleration.HasValue) ? rampDownTime.DefaultValue : ((object)(float)(maxVelocity.Value * (velocityOverride.Value / 100f) / maxDeceleration.Value));
			rampDownTime.ReadOnlyCalculator = () => true;
			rampDownTime.DisplayUnitTextCalculator = () => "s".ToMls();
			// A second, always read-only view of the maximum velocity, built from both names. It
			// is registered directly with the owner, so it gets no label, tooltip or limit.
			ToConfigurationProperty<float> maxVelocityReadOnly = new ToConfigurationProperty<float>("Ax.MaxVelocity.ReadOnly", "Ax.MaxVelocity", owner);
			ToConfigurationProperty<float> emergencyStopDeceleration = new ToConfigurationProperty<float>("Ax.EmergencyDec", owner);
			ToConfigurationProperty<float> emergencyRampDownTime = ToConfigurationProperty<float>.CreateVolatile("EmergencyRampDownTime", owner);
			owner.DoAddPublicProperty(maxVelocityReadOnly, true);
			maxVelocityReadOnly.ReadOnlyCalculator = () => true;
			maxVelocityReadOnly.CreateCalcDepTo(owner.LabelLengthUnit).AddReason(TFPPs.Value, TFPPs.ValueUnit);
			maxVelocityReadOnly.DisplayUnitTextCalculator = () => owner.LabelLengthUnit.HasValue ? (owner.LabelLengthUnit.Value + "/s") : null;
			maxVelocity.ReadOnlyIfMonitoringDerivations = owner.ReadOnlyLevel;
			// The emergency stop deceleration takes its texts from the emergency ramp resources,
			// not from the general dynamics resources.
			GeneralDynamicsPropertyEnvelope(emergencyStopDeceleration, "labelEmergencyStopDecelerationText", "tbEmergencyStopDecelerationToolTip", "tbEmergencyStopDecelerationHelpID", typeof(DynamicsEmerRampResources));
			emergencyStopDeceleration.CreateCalcDepTo(owner.LabelLengthUnit).AddReason(TFPPs.Value, TFPPs.ValueUnit);
			emergencyStopDeceleration.DisplayUnitTextCalculator = () => owner.LabelLengthUnit.HasValue ? (owner.LabelLengthUnit.Value + "/s²") : null;
			emergencyStopDeceleration.ReadOnlyIfMonitoringDerivations = owner.ReadOnlyLevel;
			GeneralDynamicsPropertyEnvelope(emergencyRampDownTime, "labelEmergencyRampDownTimeText", "tbEmergencyRampDownTimeToolTip", "tbEmergencyRampDownTimeHelpID", typeof(DynamicsEmerRampResources), setAutomaticLimit: false, includeInCompileList: false);
			emergencyRampDownTime.CreateCalcDepTo(maxVelocity).AddReason(TFPPs.Value, TFPPs.Value);
			emergencyRampDownTime.CreateCalcDepTo(emergencyStopDeceleration).AddReason(TFPPs.Value, TFPPs.Value);
			// Emergency ramp-down ignores the override and divides the full maximum velocity by
			// the emergency deceleration. Example: 100 / 50 = 2 s. It falls back to the default
			// while either input has no value.
			emergencyRampDownTime.ValueCalculator = () => (!maxVelocity.HasValue || !emergencyStopDeceleration.HasValue) ? emergencyRampDownTime.DefaultValue : ((object)(float)(maxVelocity.Value / emergencyStopDeceleration.Value));
			emergencyRampDownTime.DisplayUnitTextCalculator = () => "s".ToMls();
			emergencyRampDownTime.ReadOnlyCalculator = () => true;
			emergencyRampDownTime.ReadOnlyIfMonitoringDerivations = owner.ReadOnlyLevel;
		}
	}
}
