/*
 * Registers the axis status values shown while the owner is monitoring: seven float values for
 * position, distances, velocities, override and encoder, plus boolean sync, group error and group
 * acknowledge properties. CreateAxisStatusInventory creates these ten properties, stores the group
 * error in m_GroupError and passes each one through AxisStatusPropertyEnvelope. It then attaches
 * length-based unit texts to the position, distance and velocity values. The envelope gives every
 * property except the acknowledge button an IsMonitoring-driven enable rule and a fixed read-only
 * flag. The acknowledge button instead depends on itself and on m_GroupError, so m_GroupError must
 * be assigned before the envelope runs for it.
 */
using Siemens.Automation.Basics;
using Siemens.Automation.UI.Controls;
using Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources;
using Siemens.Welrator.Tech.EasyMotionControl.DomainLogic.Tools;
using Siemens.Welrator.Tech.Framework.Property;
namespace Siemens.Welrator.Tech.EasyMotionControl.DomainLogic.Diagnostics {
internal class AxisStatusProvider {
/// <summary>
/// Resource keys looked up in AxisStatusResources; the label key also selects the branch taken in
/// AxisStatusPropertyEnvelope.
/// </summary>
const string PropertyLabelActualPositionEncoderValue = "labelDiagActualEncoderValueText";
const string PropertyToolTipActualPositionEncoderValue = "tbDiagActualEncoderValueToolTip";
const string PropertyHelpIDActualPositionEncoderValue = "tbDiagActualEncoderValueHelpID";
const string PropertyLabelFollowingDistance = "labeDiaglFollowingDistanceText";
const string PropertyToolTipFollowingDistance = "tbDiagFollowingDistanceToolTip";
const string PropertyHelpIDFollowingDistance = "tbDiagFollowingDistanceHelpID";
const string PropertyLabelResidualDistance = "labelDiagResidualDistanceText";
const string PropertyToolTipResidualDistance = "tbDiagResidualDistanceToolTip";
const string PropertyHelpIDResidualDistance = "tbDiagResidualDistanceHelpID";
const string PropertyLabelNomVelocity = "labelDiagSetPointVelocityText";
const string PropertyToolTipNomVelocity = "tbDiagSetPointVelocityToolTip";
const string PropertyHelpIDNomVelocity = "tbDiagSetPointVelocityHelpID";
const string PropertyLabelActVelocity = "labelDiagActualVelocityText";
const string PropertyToolTipActVelocity = "tbDiagActualVelocityToolTip";
const string PropertyHelpIDActVelocity = "tbDiagActualVelocityHelpID";
const string PropertyLabelOverride = "labelDiagVelocityOverrideText";
const string PropertyToolTipOverride = "tbDiagVelocityOverrideToolTip";
const string PropertyHelpIDOverride = "tbDiagVelocityOverrideHelpID";
const string PropertyLabelEncoderValue = "labelDiagCurrentEncoderValueText";
const string PropertyToolTipEncoderValue = "tbDiagCurrentEncoderValueToolTip";
const string PropertyHelpIDEncoderValue = "tbDiagCurrentEncoderValueHelpID";
const string PropertyLabelSync = "labelAxisSynchronizedText";
const string PropertyToolTipSync = "labelAxisSynchronizedToolTip";
const string PropertyHelpIDSync = "labelAxisSynchronizedHelpID";
const string PropertyLabelGroupError = "labelGroupErrorText";
const string PropertyToolTipGroupError = "labelGroupErrorToolTip";
const string PropertyHelpIDGroupError = "labelGroupErrorHelpID";
/// <summary>
/// AxisStatusPropertyEnvelope compares against this label key to apply the acknowledge-button
/// rules, so renaming it changes which branch that button takes.
/// </summary>
const string PropertyLabelGroupAcknowledged = "btnGroupAcknowledgedText";
const string PropertyToolTipGroupAcknowledged = "btnGroupAcknowledgedToolTip";
const string PropertyHelpIDGroupAcknowledged = "btnGroupAcknowledgedHelpID";
readonly EmcDomainClass owner;
/// <summary>
/// Held in a field because the acknowledge button's dependency and read-only rule read it after
/// CreateAxisStatusInventory returns.
/// </summary>
ITfpProperty m_GroupError;
internal AxisStatusProvider(EmcDomainClass owner) {
this.owner = owner;
}
/// <summary>
/// The branch is chosen by comparing the label key, not the property. For every other property,
/// visibility and operation are recalculated when IsMonitoring changes. The property is enabled
/// only while IsMonitoring.Value is true, and readOnlySignificant is returned as its fixed
/// read-only state.
/// </summary>
internal void AxisStatusPropertyEnvelope(ITfpProperty property, string label, string tooltip, string helpId, bool readOnlySignificant = true) {
owner.DoAddPublicProperty(property, true);
property.DisplayName = MlsEnclose.ToMls(label, typeof(AxisStatusResources));
property.ToolTip = MlsEnclose.CreateTooltip(tooltip, helpId, typeof(AxisStatusResources));
if(!Equals(label,PropertyLabelGroupAcknowledged))
{
property.CreateCalcDepTo(owner.IsMonitoring).AddReason(TFPPs.Value, TFPPs.Visibility | TFPPs.Operation);
property.EnableCalculator = () => owner.IsMonitoring.Value;
property.ReadOnlyCalculator = () => readOnlySignificant;
}
else
{
// The acknowledge button recalculates its configuration when its own value or the group error
// value changes, but only while monitoring and only when that property started the change.
property.CreateCalcDepTo(property).
AddReason(TFPPs.Value, TFPPs.Configuration).
AddCondition(() => owner.IsMonitoring && property.IsChangeInitiator);

property.CreateCalcDepTo(m_GroupError).
AddReason(TFPPs.Value, TFPPs.Configuration).
AddCondition(() => (owner.IsMonitoring && m_GroupError.IsChangeInitiator));
// The button is editable only while monitoring with both values present, the group error set and
// the acknowledge not yet set. For error true and ack false the expression is !(true && true),
// which is false, so the button is writable; ack true or error false makes it read-only.
property.ReadOnlyCalculator = () => !owner.IsMonitoring || !m_GroupError.HasValue || !property.HasValue || !((bool)m_GroupError.Value && !(bool)property.Value);
}
}
/// <summary>
/// All properties are created before the first envelope call, so m_GroupError is already set when
/// the acknowledge button is wrapped last.
/// </summary>
internal void CreateAxisStatusInventory() {
var actualPositionEncoder = new ToConfigurationProperty<float>("Ax.ActPosition", owner);
var followingDistance = new ToConfigurationProperty<float>("Ax.FollowingDistance", owner);
var residualDistance = new ToConfigurationProperty<float>("Ax.RemainingDistance", owner);
var nomVelocity = new ToConfigurationProperty<float>("Ax.NomVelocity", owner);
var actVelocity = new ToConfigurationProperty<float>("Ax.ActVelocity", owner);
// The override property is built with two names, and its unit is a resource text rather than the
// length unit.
var velocityOverride = new ToConfigurationProperty<float>("Ax.Override.Show", "Ax.Override", owner);
var encoderValue = new ToConfigurationProperty<float>("Ax.EncoderValue", owner);
var sync = new ToConfigurationProperty<bool>("Ax.Sync", owner);
m_GroupError = new ToConfigurationProperty<bool>("Ax.Error", owner);
var btnGroupAck = new ToConfigurationProperty<bool>("Ax.ErrorAck", owner);
AxisStatusPropertyEnvelope(actualPositionEncoder, PropertyLabelActualPositionEncoderValue, PropertyToolTipActualPositionEncoderValue, PropertyHelpIDActualPositionEncoderValue);
// Position and distance values show LabelLengthUnit.Value as their unit and recalculate their
// logical domain when that unit changes.
actualPositionEncoder.CreateCalcDepTo(owner.LabelLengthUnit).AddReason(TFPPs.Value, TFPPs.LogicalDomain);
actualPositionEncoder.DisplayUnitTextCalculator = () => owner.LabelLengthUnit.Value;
AxisStatusPropertyEnvelope(followingDistance, PropertyLabelFollowingDistance, PropertyToolTipFollowingDistance, PropertyHelpIDFollowingDistance);
followingDistance.CreateCalcDepTo(owner.LabelLengthUnit).AddReason(TFPPs.Value, TFPPs.LogicalDomain);
followingDistance.DisplayUnitTextCalculator = () => owner.LabelLengthUnit.Value;
AxisStatusPropertyEnvelope(residualDistance, PropertyLabelResidualDistance, PropertyToolTipResidualDistance, PropertyHelpIDResidualDistance);
residualDistance.CreateCalcDepTo(owner.LabelLengthUnit).AddReason(TFPPs.Value, TFPPs.LogicalDomain);
residualDistance.DisplayUnitTextCalculator = () => owner.LabelLengthUnit.Value;
AxisStatusPropertyEnvelope(nomVelocity, PropertyLabelNomVelocity, PropertyToolTipNomVelocity, PropertyHelpIDNomVelocity);
nomVelocity.CreateCalcDepTo(owner.LabelLengthUnit).AddReason(TFPPs.Value, TFPPs.LogicalDomain);
// Velocities append "/s" to the length unit, so a unit of mm shows as mm/s.
nomVelocity.DisplayUnitTextCalculator = () => owner.LabelLengthUnit.Value + "/s";
AxisStatusPropertyEnvelope(actVelocity, PropertyLabelActVelocity, PropertyToolTipActVelocity, PropertyHelpIDActVelocity);
actVelocity.CreateCalcDepTo(owner.LabelLengthUnit).AddReason(TFPPs.Value, TFPPs.LogicalDomain);
actVelocity.DisplayUnitTextCalculator = () => owner.LabelLengthUnit.Value + "/s";
AxisStatusPropertyEnvelope(velocityOverride, PropertyLabelOverride, PropertyToolTipOverride, PropertyHelpIDOverride);
velocityOverride.DisplayUnitTextCalculator = () => MlsEnclose.ToMls("labelDiagVelocityOverrideUnitText", typeof(AxisStatusResources));
AxisStatusPropertyEnvelope(encoderValue, PropertyLabelEncoderValue, PropertyToolTipEncoderValue, PropertyHelpIDEncoderValue);
// Passing false makes the read-only calculator of sync and group error return false; for the
// acknowledge button the flag is passed, but the other branch ignores it.
AxisStatusPropertyEnvelope(sync, PropertyLabelSync, PropertyToolTipSync, PropertyHelpIDSync, false);
AxisStatusPropertyEnvelope(m_GroupError, PropertyLabelGroupError, PropertyToolTipGroupError, PropertyHelpIDGroupError, false);
AxisStatusPropertyEnvelope(btnGroupAck, PropertyLabelGroupAcknowledged, PropertyToolTipGroupAcknowledged, PropertyHelpIDGroupAcknowledged, false);
}
}
}
