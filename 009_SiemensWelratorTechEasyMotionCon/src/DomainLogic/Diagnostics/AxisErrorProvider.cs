/*
 * Registers the axis error flags on an EmcDomainClass owner as boolean configuration properties
 * that are shown and enabled only while the owner is monitoring. CreateAxisErrorInventory builds
 * eighteen properties with Ax.Err base names. It hands each one to AxisErrorsPropertyEnvelope
 * along with a triple of resource keys from AxisErrorResources. The envelope registers the
 * property with the owner, sets its texts, and ties its visibility, operation and enable state to
 * owner.IsMonitoring. No flag gets units, limits or any other extra setup, so every error property
 * behaves the same apart from its texts.
 */
using Siemens.Automation.Basics;
using Siemens.Automation.UI.Controls;
using Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources;
using Siemens.Welrator.Tech.EasyMotionControl.DomainLogic.Tools;
using Siemens.Welrator.Tech.Framework.Property;
namespace Siemens.Welrator.Tech.EasyMotionControl.DomainLogic.Diagnostics {
internal class AxisErrorProvider {
/// <summary>
/// Each error has three resource keys in AxisErrorResources: display text, tooltip text and help
/// ID; MlsEnclose.CreateTooltip combines the tooltip and help ID keys.
/// </summary>
const string PropertyLabelSWLimitSwitchStartExceeded = "labelSWLimitSwitchStartExceededText";
const string PropertyToolTipSWLimitSwitchStartExceeded = "labelSWLimitSwitchStartExceededToolTip";
const string PropertyHelpIDSWLimitSwitchStartExceeded = "labelSWLimitSwitchStartExceededHelpID";
/// <summary>
/// This key triple goes to the second envelope call, for the property with base name
/// Ax.Err.SWLimitMaxExceeded.
/// </summary>
const string PropertyLabelSWLimitSwitchEndExceeded = "labelSWLimitSwitchEndExceededText";
const string PropertyToolTipSWLimitSwitchEndExceeded = "labelSWLimitSwitchEndExceededToolTip";
const string PropertyHelpIDSWLimitSwitchEndExceeded = "labelSWLimitSwitchEndExceededHelpID";
/// <summary>
/// From here on, the key triples are used in the same order as the properties they label in
/// CreateAxisErrorInventory.
/// </summary>
const string PropertyLabelTargetErr = "labelTargetOutsideOfPermittedTravelRangeText";
const string PropertyToolTipTargetErr = "labelTargetOutsideOfPermittedTravelRangeToolTip";
const string PropertyHelpIDTargetErr = "labelTargetOutsideOfPermittedTravelRangeHelpID";
const string PropertyLabelNoSync = "labelAxisNotSynchronizedText";
const string PropertyToolTipNoSync = "labelAxisNotSynchronizedToolTip";
const string PropertyHelpIDNoSync = "labelAxisNotSynchronizedHelpID";
const string PropertyLabelDirectionErr = "labelInvalidDirectionEnteredText";
const string PropertyToolTipDirectionErr = "labelInvalidDirectionEnteredToolTip";
const string PropertyHelpIDDirectionErr = "labelInvalidDirectionEnteredHelpID";
/// <summary>
/// The data error keys label Ax.Err.DataErr.
/// </summary>
const string PropertyLabelDataErr = "labelInvalidTravelFBParameterText";
const string PropertyToolTipDataErr = "labelInvalidTravelFBParameterToolTip";
const string PropertyHelpIDDataErr = "labelInvalidTravelFBParameterHelpID";
const string PropertyLabelStartErr = "labelStartFromCurrentAxisStatusNotPossibleText";
const string PropertyToolTipStartErr = "labelStartFromCurrentAxisStatusNotPossibleToolTip";
const string PropertyHelpIDStartErr = "labelStartFromCurrentAxisStatusNotPossibleHelpID";
const string PropertyLabelDistanceErr = "labelTravelTooFarText";
const string PropertyToolTipDistanceErr = "labelTravelTooFarToolTip";
const string PropertyHelpIDDistanceErr = "labelTravelTooFarHelpID";
const string PropertyLabelMasterErr = "labelMastAxisInAnInvalidStateText";
const string PropertyToolTipMasterErr = "labelMastAxisInAnInvalidStateToolTip";
const string PropertyHelpIDMasterErr = "labelMastAxisInAnInvalidStateHelpID";
const string PropertyLabelStoppedMotion = "labelStopStateWhichRequiersAcknowledgmentText";
const string PropertyToolTipStoppedMotion = "labelStopStateWhichRequiersAcknowledgmentToolTip";
const string PropertyHelpIDStoppedMotion = "labelStopStateWhichRequiersAcknowledgmentHelpID";
const string PropertyLabelEnableDriveErr = "labelDriveEnableMissingText";
const string PropertyToolTipEnableDriveErr = "labelDriveEnableMissingToolTip";
const string PropertyHelpIDEnableDriveErr = "labelDriveEnableMissingHelpID";
const string PropertyLabelFollowingDistErr = "labelFollowingDistanceExceededText";
const string PropertyToolTipFollowingDistErr = "labelFollowingDistanceExceededToolTip";
const string PropertyHelpIDFollowingDistErr = "labelFollowingDistanceExceededHelpID";
const string PropertyLabelStandstillErr = "labelStandstillRangeExitedText";
const string PropertyToolTipStandstillErr = "labelStandstillRangeExitedToolTip";
const string PropertyHelpIDStandstillErr = "labelStandstillRangeExitedHelpID";
/// <summary>
/// The target approach keys label Ax.Err.TargetApproachErr.
/// </summary>
const string PropertyLabelTargetApproachErr = "labelErrorOnTargetApproachText";
const string PropertyToolTipTargetApproachErr = "labelErrorOnTargetApproachToolTip";
const string PropertyHelpIDTargetApproachErr = "labelErrorOnTargetApproachHelpID";
const string PropertyLabelEncoderErr = "labelEncoderErrorText";
const string PropertyToolTipEncoderErr = "labelEncoderErrorToolTip";
const string PropertyHelpIDEncoderErr = "labelEncoderErrorHelpID";
const string PropertyLabelOutputErr = "labelErrorAtOutputDriverText";
const string PropertyToolTipOutputErr = "labelErrorAtOutputDriverToolTip";
const string PropertyHelpIDOutputErr = "labelErrorAtOutputDriverHelpID";
const string PropertyLabelConfigErr = "labelAxisDataIncorrectlyConfiguredText";
const string PropertyToolTipConfigErr = "labelAxisDataIncorrectlyConfiguredToolTip";
const string PropertyHelpIDConfigErr = "labelAxisDataIncorrectlyConfiguredHelpID";
/// <summary>
/// Last triple, used for Ax.Err.DriveErr in the final envelope call.
/// </summary>
const string PropertyLabelDriveErr = "labelDriveErrorText";
const string PropertyToolTipDriveErr = "labelDriveErrorToolTip";
const string PropertyHelpIDDriveErr = "labelDriveErrorHelpID";
/// <summary>
/// Domain object that receives every property this provider configures and supplies the
/// IsMonitoring property that gates them.
/// </summary>
readonly EmcDomainClass owner;
/// <summary>
/// Stores only the owner; CreateAxisErrorInventory has to run before any error property is
/// configured.
/// </summary>
internal AxisErrorProvider(EmcDomainClass owner) {
this.owner = owner;
}
/// <summary>
/// Adds the property to the owner before setting its display name and tooltip, then makes it depend
/// on owner.IsMonitoring. A value change there recalculates the property's visibility and operation
/// flags. The enable calculator reads IsMonitoring.Value, so the flag is enabled while monitoring
/// is on and disabled otherwise.
/// </summary>
internal void AxisErrorsPropertyEnvelope(ITfpProperty property, string label, string tooltip, string helpId) {
owner.DoAddPublicProperty(property, true);
property.DisplayName = MlsEnclose.ToMls(label, typeof(AxisErrorResources));
property.ToolTip = MlsEnclose.CreateTooltip(tooltip, helpId, typeof(AxisErrorResources));
property.CreateCalcDepTo(owner.IsMonitoring).AddReason(TFPPs.Value, TFPPs.Visibility | TFPPs.Operation);
property.EnableCalculator = () => owner.IsMonitoring.Value;
}
/// <summary>
/// First creates all eighteen boolean error properties, then passes each one to the envelope with
/// its own key triple, in the order of the constants above.
/// </summary>
internal void CreateAxisErrorInventory() {
// errSWLimitPlus uses base name Ax.Err.SWLimitMinExceeded and gets the start-exceeded keys;
// errSWLimitMin uses Ax.Err.SWLimitMaxExceeded and gets the end-exceeded keys.
var errSWLimitPlus = new ToConfigurationProperty<bool>("Ax.Err.SWLimitMinExceeded", owner);
var errSWLimitMin = new ToConfigurationProperty<bool>("Ax.Err.SWLimitMaxExceeded", owner);
// Each remaining flag uses a variable name and a base name that share the error name after Ax.Err.
var errTarget = new ToConfigurationProperty<bool>("Ax.Err.TargetErr", owner);
var errNoSync = new ToConfigurationProperty<bool>("Ax.Err.NoSync", owner);
var errDirectionErr = new ToConfigurationProperty<bool>("Ax.Err.DirectionErr", owner);
var errDataErr = new ToConfigurationProperty<bool>("Ax.Err.DataErr", owner);
var errStartErr = new ToConfigurationProperty<bool>("Ax.Err.StartErr", owner);
var errDistanceErr = new ToConfigurationProperty<bool>("Ax.Err.DistanceErr", owner);
var errMasterErr = new ToConfigurationProperty<bool>("Ax.Err.MasterErr", owner);
var errStoppedMotion = new ToConfigurationProperty<bool>("Ax.Err.StoppedMotion", owner);
var errEnableDriveErr = new ToConfigurationProperty<bool>("Ax.Err.EnableDriveErr", owner);
var errFollowingDistErr = new ToConfigurationProperty<bool>("Ax.Err.FollowingDistErr", owner);
var errStandstillErr = new ToConfigurationProperty<bool>("Ax.Err.StandstillErr", owner);
var errTargetApproachErr = new ToConfigurationProperty<bool>("Ax.Err.TargetApproachErr", owner);
var errEncoderErr = new ToConfigurationProperty<bool>("Ax.Err.EncoderErr", owner);
var errOutputErr = new ToConfigurationProperty<bool>("Ax.Err.OutputErr", owner);
var errConfigErr = new ToConfigurationProperty<bool>("Ax.Err.ConfigErr", owner);
var errDriveErr = new ToConfigurationProperty<bool>("Ax.Err.DriveErr", owner);
// Each call registers one flag and binds its texts; to change a label, change the matching
// constant triple, not the call.
AxisErrorsPropertyEnvelope(errSWLimitPlus, PropertyLabelSWLimitSwitchStartExceeded, PropertyToolTipSWLimitSwitchStartExceeded, PropertyHelpIDSWLimitSwitchStartExceeded);
AxisErrorsPropertyEnvelope(errSWLimitMin, PropertyLabelSWLimitSwitchEndExceeded, PropertyToolTipSWLimitSwitchEndExceeded, PropertyHelpIDSWLimitSwitchEndExceeded);
AxisErrorsPropertyEnvelope(errTarget, PropertyLabelTargetErr, PropertyToolTipTargetErr, PropertyHelpIDTargetErr);
AxisErrorsPropertyEnvelope(errNoSync, PropertyLabelNoSync, PropertyToolTipNoSync, PropertyHelpIDNoSync);
AxisErrorsPropertyEnvelope(errDirectionErr, PropertyLabelDirectionErr, PropertyToolTipDirectionErr, PropertyHelpIDDirectionErr);
AxisErrorsPropertyEnvelope(errDataErr, PropertyLabelDataErr, PropertyToolTipDataErr, PropertyHelpIDDataErr);
AxisErrorsPropertyEnvelope(errStartErr, PropertyLabelStartErr, PropertyToolTipStartErr, PropertyHelpIDStartErr);
AxisErrorsPropertyEnvelope(errDistanceErr, PropertyLabelDistanceErr, PropertyToolTipDistanceErr, PropertyHelpIDDistanceErr);
AxisErrorsPropertyEnvelope(errMasterErr, PropertyLabelMasterErr, PropertyToolTipMasterErr, PropertyHelpIDMasterErr);
AxisErrorsPropertyEnvelope(errStoppedMotion, PropertyLabelStoppedMotion, PropertyToolTipStoppedMotion, PropertyHelpIDStoppedMotion);
AxisErrorsPropertyEnvelope(errEnableDriveErr, PropertyLabelEnableDriveErr, PropertyToolTipEnableDriveErr, PropertyHelpIDEnableDriveErr);
AxisErrorsPropertyEnvelope(errFollowingDistErr, PropertyLabelFollowingDistErr, PropertyToolTipFollowingDistErr, PropertyHelpIDFollowingDistErr);
AxisErrorsPropertyEnvelope(errStandstillErr, PropertyLabelStandstillErr, PropertyToolTipStandstillErr, PropertyHelpIDStandstillErr);
AxisErrorsPropertyEnvelope(errTargetApproachErr, PropertyLabelTargetApproachErr, PropertyToolTipTargetApproachErr, PropertyHelpIDTargetApproachErr);
AxisErrorsPropertyEnvelope(errEncoderErr, PropertyLabelEncoderErr, PropertyToolTipEncoderErr, PropertyHelpIDEncoderErr);
AxisErrorsPropertyEnvelope(errOutputErr, PropertyLabelOutputErr, PropertyToolTipOutputErr, PropertyHelpIDOutputErr);
AxisErrorsPropertyEnvelope(errConfigErr, PropertyLabelConfigErr, PropertyToolTipConfigErr, PropertyHelpIDConfigErr);
// The drive error is wired last and, like all the others, gets no dependency beyond IsMonitoring.
AxisErrorsPropertyEnvelope(errDriveErr, PropertyLabelDriveErr, PropertyToolTipDriveErr, PropertyHelpIDDriveErr);
}
}
}
