/*
 * Publishes a fixed set of nineteen boolean configuration properties on an owning domain object,
 * each with localized text and availability tied to the owner's monitoring state.
 * CreateParameterProviderInventory first constructs every property from a string key under
 * "Ax.Config." and then routes each one through ParamAssignPropertyEnvelope. That method registers
 * the property with the owner, resolves its display name and tooltip from
 * ParameterAssignmentErrorResources, and links it to owner.IsMonitoring. The owner reference
 * supplied at construction is the only shared state, and owner.IsMonitoring is read during
 * registration, so it has to exist before the inventory is created.
 */
namespace Siemens.Welrator.Tech.EasyMotionControl.DomainLogic.Diagnostics
{
    internal class ParameterAssignmentProvider
    {
        /// <summary>
        /// Receives every property created here and provides the IsMonitoring property that all of
        /// them depend on; it is readonly, so it is never swapped after construction.
        /// </summary>
        private readonly EmcDomainClass owner;

        internal ParameterAssignmentProvider(EmcDomainClass owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// Applies the same setup to any property: label, tooltip and helpId are resource keys
        /// resolved against a single resource type. The tooltip is built from both the tooltip key
        /// and the help id.
        /// </summary>
        internal void ParamAssignPropertyEnvelope(Framework.Property.ITfpProperty property, string label, string tooltip, string helpId)
        {
            // The property is added to the owner before its text and dependencies are assigned, so
            // registration does not wait on the later steps.
            owner.DoAddPublicProperty(property, true);
            property.DisplayName = Tools.MlsEnclose.ToMls(label, typeof(BusinessLogic.Resources.ParameterAssignmentErrorResources));
            property.ToolTip = Tools.MlsEnclose.CreateTooltip(tooltip, helpId, typeof(BusinessLogic.Resources.ParameterAssignmentErrorResources));
            // Registers IsMonitoring as a calculation dependency for the Value and Operation
            // reasons. This link lets the enable state set on the next line follow changes in
            // monitoring.
            property.CreateCalcDepTo(owner.IsMonitoring).AddReason(Framework.Property.TFPPs.Value, Framework.Property.TFPPs.Operation);
            // The lambda reads IsMonitoring.Value on every evaluation instead of capturing it
            // once. The property is enabled only while that value is true.
            property.EnableCalculator = () => owner.IsMonitoring.Value;
        }

        /// <summary>
        /// Works in two phases: all nineteen properties are constructed first, then each is passed
        /// to ParamAssignPropertyEnvelope. Every property is bound to the same owner.
        /// </summary>
        internal void CreateParameterProviderInventory()
        {
            // Each key is "Ax.Config.Err_" followed by a suffix, and each property is typed bool.
            var propAxisLimitErrorState = new Framework.Property.ToConfigurationProperty<bool>("Ax.Config.Err_AxisLimit", owner);
            var propMaxVelocityErrorState = new Framework.Property.ToConfigurationProperty<bool>("Ax.Config.Err_MaxVelocity", owner);
            var propMaxAccelerationErrorState = new Framework.Property.ToConfigurationProperty<bool>("Ax.Config.Err_MaxAcceleration", owner);
            var propMaxDecelerationErrorState = new Framework.Property.ToConfigurationProperty<bool>("Ax.Config.Err_MaxDeceleration", owner);
            var propMonTimeTargetApprErrorState = new Framework.Property.ToConfigurationProperty<bool>("Ax.Config.Err_MonTimeTargetAppr", owner);
            var propTargetRangeErrorState = new Framework.Property.ToConfigurationProperty<bool>("Ax.Config.Err_TargetRange", owner);
            var propStandstillRangeErrorState = new Framework.Property.ToConfigurationProperty<bool>("Ax.Config.Err_StandstillRange", owner);
            var propMaxFollowingDistErrorState = new Framework.Property.ToConfigurationProperty<bool>("Ax.Config.Err_MaxFollowingDist", owner);
            var propEmergencyDecErrorState = new Framework.Property.ToConfigurationProperty<bool>("Ax.Config.Err_EmergencyDec", owner);
            var propDriveInputAt100ErrorState = new Framework.Property.ToConfigurationProperty<bool>("Ax.Config.Err_DriveInputAt100", owner);
            var propStepsPerRevErrorState = new Framework.Property.ToConfigurationProperty<bool>("Ax.Config.Err_StepsPerRev", owner);
            var propDisplacementPerRevErrorState = new Framework.Property.ToConfigurationProperty<bool>("Ax.Config.Err_DisplacementPerRev", owner);
            var propNumberRevsErrorState = new Framework.Property.ToConfigurationProperty<bool>("Ax.Config.Err_NumberRevs", owner);
            var propPolarityEncoderErrorState = new Framework.Property.ToConfigurationProperty<bool>("Ax.Config.Err_PolarityEncoder", owner);
            var propPolarityDriveErrorState = new Framework.Property.ToConfigurationProperty<bool>("Ax.Config.Err_PolarityDrive", owner);
            var propDriveInputAtMaxVelErrorState = new Framework.Property.ToConfigurationProperty<bool>("Ax.Config.Err_DriveInputAtMaxVel", owner);
            var propAxisLengthErrorState = new Framework.Property.ToConfigurationProperty<bool>("Ax.Config.Err_AxisLength", owner);
            var propEncoderRangeErrorState = new Framework.Property.ToConfigurationProperty<bool>("Ax.Config.Err_EncoderRange", owner);
            var propMaxVelRotaryAxisErrorState = new Framework.Property.ToConfigurationProperty<bool>("Ax.Config.Err_MaxVelRotaryAxis", owner);

            // Each property is paired with a resource key stem, and the stem's suffixes must be
            // "Text", "ToolTip" and "HelpID". For example, Err_AxisLimit uses
            // labelSWLimitSwitchText, labelSWLimitSwitchToolTip and labelSWLimitSwitchHelpID. When
            // adding an entry, keep the three suffixes aligned.
            ParamAssignPropertyEnvelope(propAxisLimitErrorState, "labelSWLimitSwitchText", "labelSWLimitSwitchToolTip", "labelSWLimitSwitchHelpID");
            ParamAssignPropertyEnvelope(propMaxVelocityErrorState, "labelMaxVelocityText", "labelMaxVelocityToolTip", "labelMaxVelocityHelpID");
            ParamAssignPropertyEnvelope(propMaxAccelerationErrorState, "labelMaxAccelerationText", "labelMaxAccelerationToolTip", "labelMaxAccelerationHelpID");
            ParamAssignPropertyEnvelope(propMaxDecelerationErrorState, "labelMaxDecelerationText", "labelMaxDecelerationToolTip", "labelMaxDecelerationHelpID");
            ParamAssignPropertyEnvelope(propMonTimeTargetApprErrorState, "labelMonitoringTimeForTargetApproachText", "labelMonitoringTimeForTargetApproachToolTip", "labelMonitoringTimeForTargetApproachHelpID");
            ParamAssignPropertyEnvelope(propTargetRangeErrorState, "labelTargetRangeText", "labelTargetRangeToolTip", "labelTargetRangeHelpID");
            ParamAssignPropertyEnvelope(propStandstillRangeErrorState, "labelStandstillRangeText", "labelStandstillRangeToolTip", "labelStandstillRangeHelpID");
            ParamAssignPropertyEnvelope(propMaxFollowingDistErrorState, "labelMaxAllowableFollowingDistanceText", "labelMaxAllowableFollowingDistanceToolTip", "labelMaxAllowableFollowingDistanceHelpID");
            ParamAssignPropertyEnvelope(propEmergencyDecErrorState, "labelDecelerationForHardStopText", "labelDecelerationForHardStopToolTip", "labelDecelerationForHardStopHelpID");
            // The config suffix and the resource stem do not share a name here:
            // Err_DriveInputAt100 maps to labelRefValueFor100PercentSpeedUnderZero. Check this
            // mapping rather than deriving one name from the other.
            ParamAssignPropertyEnvelope(propDriveInputAt100ErrorState, "labelRefValueFor100PercentSpeedUnderZeroText", "labelRefValueFor100PercentSpeedUnderZeroToolTip", "labelRefValueFor100PercentSpeedUnderZeroHelpID");
            ParamAssignPropertyEnvelope(propStepsPerRevErrorState, "labelStepsPerEncoderRevolutionText", "labelStepsPerEncoderRevolutionToolTip", "labelStepsPerEncoderRevolutionHelpID");
            ParamAssignPropertyEnvelope(propDisplacementPerRevErrorState, "labelAxisDistancePerEncoderRevolutionText", "labelAxisDistancePerEncoderRevolutionToolTip", "labelAxisDistancePerEncoderRevolutionHelpID");
            ParamAssignPropertyEnvelope(propNumberRevsErrorState, "labelNumberOfEncoderRevolutionsText", "labelNumberOfEncoderRevolutionsToolTip", "labelNumberOfEncoderRevolutionsHelpID");
            // Encoder and drive polarity are separate properties, each with its own resource stem.
            ParamAssignPropertyEnvelope(propPolarityEncoderErrorState, "labelSetEncoderPolarityText", "labelSetEncoderPolarityToolTip", "labelSetEncoderPolarityHelpID");
            ParamAssignPropertyEnvelope(propPolarityDriveErrorState, "labelSetDrivePolarityText", "labelSetDrivePolarityToolTip", "labelSetDrivePolarityHelpID");
            ParamAssignPropertyEnvelope(propDriveInputAtMaxVelErrorState, "labelVoltageAtMaxAxisVelocityText", "labelVoltageAtMaxAxisVelocityToolTip", "labelVoltageAtMaxAxisVelocityHelpID");
            // Err_AxisLength is shown with the labelRotaryAxisStartEnd texts, not with a stem
            // named after axis length.
            ParamAssignPropertyEnvelope(propAxisLengthErrorState, "labelRotaryAxisStartEndText", "labelRotaryAxisStartEndToolTip", "labelRotaryAxisStartEndHelpID");
            ParamAssignPropertyEnvelope(propEncoderRangeErrorState, "labelEncoderRangeDoesNotMatchAxisLengthText", "labelEncoderRangeDoesNotMatchAxisLengthToolTip", "labelEncoderRangeDoesNotMatchAxisLengthHelpID");
            // The final entry's stem ends in "Length1" before the suffixes. The resource keys must
            // match that spelling exactly.
            ParamAssignPropertyEnvelope(propMaxVelRotaryAxisErrorState, "labelMaxSpeedAndSampleTimeDoNotMatchRotaryAxisLength1Text", "labelMaxSpeedAndSampleTimeDoNotMatchRotaryAxisLength1ToolTip", "labelMaxSpeedAndSampleTimeDoNotMatchRotaryAxisLength1HelpID");
        }
    }
}
