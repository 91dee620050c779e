/*
 * Sets up the axis monitoring settings on an EmcDomainClass owner, including their labels,
 * tooltips, units, lower limits and enable rules. MonitoringInventory creates four float
 * properties and one boolean check box, and passes every float one through
 * BasicMonitoringPropertyEnvelope for the shared text, limit and unit setup. The monitoring time
 * for target approach has two extra dependencies: the check box controls whether it is enabled,
 * and the owner's scan-time property sets its computed minimum. The check box and the scan-time
 * lookup therefore have to exist before those dependencies are created.
 */
using System;
using Siemens.Automation.Basics;
using Siemens.Automation.UI.Controls;
using Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources;
using Siemens.Welrator.Tech.EasyMotionControl.DomainLogic.Tools;
using Siemens.Welrator.Tech.Framework.Property;
namespace Siemens.Welrator.Tech.EasyMotionControl.DomainLogic.Configuration {
internal class MonitoringProvider {
/// <summary>
/// Resource keys looked up in MonitorResources; each setting uses a triple of label text, tooltip
/// and help ID key.
/// </summary>
const string PropertyLabelLinearTargeRange = "labelLinearTargeRangeText";
const string TbRadialAxisTargetRangeToolTip = "tbRadialAxisTargetRangeToolTip";
const string TbRadialAxisTargetRangeHelpID = "tbRadialAxisTargetRangeHelpID";
const string PropertyLabelLinearStandstillRange = "labelLinearStandstillRangeText";
const string TbRadialStandstillRangeToolTip = "tbRadialStandstillRangeToolTip";
const string TbRadialStandstillRangeHelpID = "tbRadialStandstillRangeHelpID";
const string PropertyLabelMonitoringTimeForTargetApproach = "labelMonitoringTimeForTargetApproachText";
const string TbMonitoringTimeForTargetApprToolTip = "tbMonitoringTimeForTargetApproachToolTip";
const string TbMonitoringTimeForTargetApprHelpID = "tbMonitoringTimeForTargetApproachHelpID";
const string PropertyLabelMaxAllowedForFollowingDistance = "labelMaxAllowedForFollowingDistanceText";
const string TbMaxAllowedForFollowingDistanceToolTip = "tbMaxAllowedForFollowingDistanceToolTip";
const string TbMaxAllowedForFollowingDistanceHelpID = "tbMaxAllowedForFollowingDistanceHelpID";
const string PropertyLabelMonitorTargetAppr = "checkBoxMonitorTargetApproachText";
const string CbMonitorTargetApprToolTip = "checkBoxMonitorTargetApproachToolTip";
const string CbMonitorTargetApprHelpID = "checkBoxMonitorTargetApproachHelpID";
readonly EmcDomainClass owner;
internal MonitoringProvider(EmcDomainClass owner) {
this.owner = owner;
}
/// <summary>
/// Adds the property to the owner, then sets its display name and tooltip from MonitorResources and
/// a lower limit from the owner's public property named "C 0.0". Only the property with base name
/// Ax.MonTimeTargetAppr gets a fixed unit text from resources. Every other property follows
/// owner.LabelLengthUnit, with a dependency so that a unit change recalculates its logical domain,
/// and gets null as unit text while that unit has no value.
/// </summary>
internal void BasicMonitoringPropertyEnvelope(ITfpProperty property, string label, string toolTip, string helpID) {
owner.DoAddPublicProperty(property, true);
property.DisplayName = MlsEnclose.ToMls(label, typeof(MonitorResources));
property.ToolTip = MlsEnclose.CreateTooltip(toolTip, helpID, typeof(MonitorResources));
property.SetLowerLimit(owner.GetPublicProperty("C 0.0"), true);
if(property.BaseName.Equals("Ax.MonTimeTargetAppr")){
property.DisplayUnitTextCalculator = () => MlsEnclose.ToMls("labelMonitoringTimeForTargetApproachUnitText",typeof(MonitorResources));
} else {
property.CreateCalcDepTo(owner.LabelLengthUnit).AddReason(TFPPs.Value, TFPPs.LogicalDomain);
property.DisplayUnitTextCalculator = () => (owner.LabelLengthUnit.HasValue) ? owner.LabelLengthUnit.Value : null;
}
}
public void MonitoringInventory() {
var targetRangeProperty = new ToConfigurationProperty<float>("Ax.TargetRange", owner);
var standstillProperty = new ToConfigurationProperty<float>("Ax.StandstillRange", owner);
var monTargetRangeProperty = new ToConfigurationProperty<float>("Ax.MonTimeTargetAppr", owner);
var maxFollowingProperty = new ToConfigurationProperty<float>("Ax.MaxFollowingDist", owner);
var monitorTargetApprCheck = new ToConfigurationProperty<bool>("Ax.MonitorTargetAppr", owner);
BasicMonitoringPropertyEnvelope(targetRangeProperty, PropertyLabelLinearTargeRange, TbRadialAxisTargetRangeToolTip, TbRadialAxisTargetRangeHelpID);
targetRangeProperty.ReadOnlyIfMonitoringDerivations = owner.ReadOnlyLevel;
BasicMonitoringPropertyEnvelope(standstillProperty, PropertyLabelLinearStandstillRange, TbRadialStandstillRangeToolTip, TbRadialStandstillRangeHelpID);
standstillProperty.ReadOnlyIfMonitoringDerivations = owner.ReadOnlyLevel;
// Registered directly instead of through the envelope, so the check box gets no lower limit and no
// length unit.
owner.DoAddPublicProperty(monitorTargetApprCheck, true);
monitorTargetApprCheck.DisplayName = MlsEnclose.ToMls(PropertyLabelMonitorTargetAppr,typeof(MonitorResources));
monitorTargetApprCheck.ToolTip = MlsEnclose.CreateTooltip(CbMonitorTargetApprToolTip, CbMonitorTargetApprHelpID, typeof(MonitorResources));
BasicMonitoringPropertyEnvelope(monTargetRangeProperty, PropertyLabelMonitoringTimeForTargetApproach, TbMonitoringTimeForTargetApprToolTip, TbMonitoringTimeForTargetApprHelpID);
// A value change of the check box recalculates this setting's visibility, and the enable
// calculator allows editing only when the check box has a value and that value is true.
monTargetRangeProperty.CreateCalcDepTo(monitorTargetApprCheck).AddReason(TFPPs.Value, TFPPs.Visibility);
monTargetRangeProperty.EnableCalculator = () => monitorTargetApprCheck.HasValue && monitorTargetApprCheck.Value;
monTargetRangeProperty.ReadOnlyIfMonitoringDerivations = owner.ReadOnlyLevel;
// The volatile TargetApproachLowerLimit is recalculated on every scan-time change: twice the scan
// time, or 0 when the scan time is missing or not positive; a scan time of 0.004 gives a minimum
// of 0.008.
var scanTime = owner.GetPublicProperty("Ax.Sample_T?Configuration");
var monitoringTimeTargetApprMinValueProperty = ToConfigurationProperty<float>.CreateVolatile("TargetApproachLowerLimit", owner);
monitoringTimeTargetApprMinValueProperty.CreateCalcDepTo(scanTime).AddReason(TFPPs.Value, TFPPs.Value);
monitoringTimeTargetApprMinValueProperty.ValueCalculator = () => (scanTime.HasValue && (float)scanTime.Value>0)? (float)scanTime.Value*2 : 0;
// This call runs after BasicMonitoringPropertyEnvelope, whose own SetLowerLimit call already ran
// on this property.
monTargetRangeProperty.SetLowerLimit(monitoringTimeTargetApprMinValueProperty, true);
BasicMonitoringPropertyEnvelope(maxFollowingProperty, PropertyLabelMaxAllowedForFollowingDistance, TbMaxAllowedForFollowingDistanceToolTip, TbMaxAllowedForFollowingDistanceHelpID);
maxFollowingProperty.ReadOnlyIfMonitoringDerivations = owner.ReadOnlyLevel;
}
}
}
