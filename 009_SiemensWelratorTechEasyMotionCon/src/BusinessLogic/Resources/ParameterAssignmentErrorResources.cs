/*
 * Supplies localized strings for parameter assignment messages through static properties that each
 * fetch one entry by a fixed key from an embedded resource set. Every key starts with label and
 * comes in a HelpID, Text and ToolTip triple, naming conditions such as encoder range against axis
 * length, maximum acceleration, deceleration and velocity limits, polarity settings and software
 * limit switches. All properties share one lazily created ResourceManager and the static
 * resourceCulture, so reading any property first creates the manager. Assigning Culture before
 * reading selects the language of every later lookup on every thread.
 */
namespace Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class ParameterAssignmentErrorResources {
        
        /// <summary>
        /// Null until the first lookup creates it, then reused. Because it is static, every message
        /// property reads through the same manager.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Supplies the culture for every lookup here. Null leaves each call to the thread's
        /// CurrentUICulture; a value set once applies to all threads because the field is static.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// Only static members are shown, so an instance would hold nothing; the attribute silences
        /// the analysis rule about this constructor never being called.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ParameterAssignmentErrorResources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            // The manager is built only when resourceMan is still null; later reads return the
            // cached instance without checking the base name again.
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name is split over two literals, but constant strings are joined at
                    // compile time, so the manager receives one unbroken name ending in
                    // ParameterAssignmentErrorResources. The full name must match the embedded
                    // resource for lookups to find anything.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources.ParameterAssignmentErrorResource" +
                            "s", typeof(ParameterAssignmentErrorResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            // Changing the culture does not rebuild the manager. Later reads ask the same manager
            // for the new culture's resource set, which it loads and caches on first request.
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        /// Each message takes three keys built from one stem plus HelpID, Text or ToolTip. Adding a
        /// message means adding all three entries to the resource file and a property for each
        /// here.
        /// </summary>
        internal static string labelAxisDistancePerEncoderRevolutionHelpID {
            get {
                return ResourceManager.GetString("labelAxisDistancePerEncoderRevolutionHelpID", resourceCulture);
            }
        }
        
        internal static string labelAxisDistancePerEncoderRevolutionText {
            get {
                return ResourceManager.GetString("labelAxisDistancePerEncoderRevolutionText", resourceCulture);
            }
        }
        
        internal static string labelAxisDistancePerEncoderRevolutionToolTip {
            get {
                return ResourceManager.GetString("labelAxisDistancePerEncoderRevolutionToolTip", resourceCulture);
            }
        }
        
        internal static string labelDecelerationForHardStopHelpID {
            get {
                return ResourceManager.GetString("labelDecelerationForHardStopHelpID", resourceCulture);
            }
        }
        
        internal static string labelDecelerationForHardStopText {
            get {
                return ResourceManager.GetString("labelDecelerationForHardStopText", resourceCulture);
            }
        }
        
        internal static string labelDecelerationForHardStopToolTip {
            get {
                return ResourceManager.GetString("labelDecelerationForHardStopToolTip", resourceCulture);
            }
        }
        
        internal static string labelEncoderRangeDoesNotMatchAxisLengthHelpID {
            get {
                return ResourceManager.GetString("labelEncoderRangeDoesNotMatchAxisLengthHelpID", resourceCulture);
            }
        }
        
        internal static string labelEncoderRangeDoesNotMatchAxisLengthText {
            get {
                return ResourceManager.GetString("labelEncoderRangeDoesNotMatchAxisLengthText", resourceCulture);
            }
        }
        
        internal static string labelEncoderRangeDoesNotMatchAxisLengthToolTip {
            get {
                return ResourceManager.GetString("labelEncoderRangeDoesNotMatchAxisLengthToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        /// If a translation lacks this key, lookup falls back through parent cultures to the
        /// neutral entry, so a missing translation shows neutral text instead of null.
        /// </summary>
        internal static string labelMaxAccelerationHelpID {
            get {
                return ResourceManager.GetString("labelMaxAccelerationHelpID", resourceCulture);
            }
        }
        
        internal static string labelMaxAccelerationText {
            get {
                return ResourceManager.GetString("labelMaxAccelerationText", resourceCulture);
            }
        }
        
        internal static string labelMaxAccelerationToolTip {
            get {
                return ResourceManager.GetString("labelMaxAccelerationToolTip", resourceCulture);
            }
        }
        
        internal static string labelMaxAllowableFollowingDistanceHelpID {
            get {
                return ResourceManager.GetString("labelMaxAllowableFollowingDistanceHelpID", resourceCulture);
            }
        }
        
        internal static string labelMaxAllowableFollowingDistanceText {
            get {
                return ResourceManager.GetString("labelMaxAllowableFollowingDistanceText", resourceCulture);
            }
        }
        
        internal static string labelMaxAllowableFollowingDistanceToolTip {
            get {
                return ResourceManager.GetString("labelMaxAllowableFollowingDistanceToolTip", resourceCulture);
            }
        }
        
        internal static string labelMaxDecelerationHelpID {
            get {
                return ResourceManager.GetString("labelMaxDecelerationHelpID", resourceCulture);
            }
        }
        
        internal static string labelMaxDecelerationText {
            get {
                return ResourceManager.GetString("labelMaxDecelerationText", resourceCulture);
            }
        }
        
        internal static string labelMaxDecelerationToolTip {
            get {
                return ResourceManager.GetString("labelMaxDecelerationToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        /// The trailing 1 belongs to the key name and must stay in the literal; dropping it makes
        /// GetString look for a different entry and return null.
        /// </summary>
        internal static string labelMaxSpeedAndSampleTimeDoNotMatchRotaryAxisLength1HelpID {
            get {
                return ResourceManager.GetString("labelMaxSpeedAndSampleTimeDoNotMatchRotaryAxisLength1HelpID", resourceCulture);
            }
        }
        
        internal static string labelMaxSpeedAndSampleTimeDoNotMatchRotaryAxisLength1Text {
            get {
                return ResourceManager.GetString("labelMaxSpeedAndSampleTimeDoNotMatchRotaryAxisLength1Text", resourceCulture);
            }
        }
        
        internal static string labelMaxSpeedAndSampleTimeDoNotMatchRotaryAxisLength1ToolTip {
            get {
                return ResourceManager.GetString("labelMaxSpeedAndSampleTimeDoNotMatchRotaryAxisLength1ToolTip", resourceCulture);
            }
        }
        
        internal static string labelMaxVelocityHelpID {
            get {
                return ResourceManager.GetString("labelMaxVelocityHelpID", resourceCulture);
            }
        }
        
        internal static string labelMaxVelocityText {
            get {
                return ResourceManager.GetString("labelMaxVelocityText", resourceCulture);
            }
        }
        
        internal static string labelMaxVelocityToolTip {
            get {
                return ResourceManager.GetString("labelMaxVelocityToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key is also used in MonitorResources, but the two classes read different embedded
        /// resource sets, so each can hold different text under the same name.
        /// </summary>
        internal static string labelMonitoringTimeForTargetApproachHelpID {
            get {
                return ResourceManager.GetString("labelMonitoringTimeForTargetApproachHelpID", resourceCulture);
            }
        }
        
        internal static string labelMonitoringTimeForTargetApproachText {
            get {
                return ResourceManager.GetString("labelMonitoringTimeForTargetApproachText", resourceCulture);
            }
        }
        
        internal static string labelMonitoringTimeForTargetApproachToolTip {
            get {
                return ResourceManager.GetString("labelMonitoringTimeForTargetApproachToolTip", resourceCulture);
            }
        }
        
        internal static string labelNumberOfEncoderRevolutionsHelpID {
            get {
                return ResourceManager.GetString("labelNumberOfEncoderRevolutionsHelpID", resourceCulture);
            }
        }
        
        internal static string labelNumberOfEncoderRevolutionsText {
            get {
                return ResourceManager.GetString("labelNumberOfEncoderRevolutionsText", resourceCulture);
            }
        }
        
        internal static string labelNumberOfEncoderRevolutionsToolTip {
            get {
                return ResourceManager.GetString("labelNumberOfEncoderRevolutionsToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        /// Names are matched case-sensitively by default, so the mixed case of stems like this one
        /// has to match the resource entry character for character.
        /// </summary>
        internal static string labelRefValueFor100PercentSpeedUnderZeroHelpID {
            get {
                return ResourceManager.GetString("labelRefValueFor100PercentSpeedUnderZeroHelpID", resourceCulture);
            }
        }
        
        internal static string labelRefValueFor100PercentSpeedUnderZeroText {
            get {
                return ResourceManager.GetString("labelRefValueFor100PercentSpeedUnderZeroText", resourceCulture);
            }
        }
        
        internal static string labelRefValueFor100PercentSpeedUnderZeroToolTip {
            get {
                return ResourceManager.GetString("labelRefValueFor100PercentSpeedUnderZeroToolTip", resourceCulture);
            }
        }
        
        internal static string labelRotaryAxisStartEndHelpID {
            get {
                return ResourceManager.GetString("labelRotaryAxisStartEndHelpID", resourceCulture);
            }
        }
        
        internal static string labelRotaryAxisStartEndText {
            get {
                return ResourceManager.GetString("labelRotaryAxisStartEndText", resourceCulture);
            }
        }
        
        internal static string labelRotaryAxisStartEndToolTip {
            get {
                return ResourceManager.GetString("labelRotaryAxisStartEndToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        /// The polarity messages have separate Drive and Encoder stems, and each stem resolves to
        /// its own three entries.
        /// </summary>
        internal static string labelSetDrivePolarityHelpID {
            get {
                return ResourceManager.GetString("labelSetDrivePolarityHelpID", resourceCulture);
            }
        }
        
        internal static string labelSetDrivePolarityText {
            get {
                return ResourceManager.GetString("labelSetDrivePolarityText", resourceCulture);
            }
        }
        
        internal static string labelSetDrivePolarityToolTip {
            get {
                return ResourceManager.GetString("labelSetDrivePolarityToolTip", resourceCulture);
            }
        }
        
        internal static string labelSetEncoderPolarityHelpID {
            get {
                return ResourceManager.GetString("labelSetEncoderPolarityHelpID", resourceCulture);
            }
        }
        
        internal static string labelSetEncoderPolarityText {
            get {
                return ResourceManager.GetString("labelSetEncoderPolarityText", resourceCulture);
            }
        }
        
        internal static string labelSetEncoderPolarityToolTip {
            get {
                return ResourceManager.GetString("labelSetEncoderPolarityToolTip", resourceCulture);
            }
        }
        
        internal static string labelStandstillRangeHelpID {
            get {
                return ResourceManager.GetString("labelStandstillRangeHelpID", resourceCulture);
            }
        }
        
        internal static string labelStandstillRangeText {
            get {
                return ResourceManager.GetString("labelStandstillRangeText", resourceCulture);
            }
        }
        
        internal static string labelStandstillRangeToolTip {
            get {
                return ResourceManager.GetString("labelStandstillRangeToolTip", resourceCulture);
            }
        }
        
        internal static string labelStepsPerEncoderRevolutionHelpID {
            get {
                return ResourceManager.GetString("labelStepsPerEncoderRevolutionHelpID", resourceCulture);
            }
        }
        
        internal static string labelStepsPerEncoderRevolutionText {
            get {
                return ResourceManager.GetString("labelStepsPerEncoderRevolutionText", resourceCulture);
            }
        }
        
        internal static string labelStepsPerEncoderRevolutionToolTip {
            get {
                return ResourceManager.GetString("labelStepsPerEncoderRevolutionToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        /// SWLimitSwitch is kept exactly as spelled in the key, since the lookup depends on that
        /// exact text.
        /// </summary>
        internal static string labelSWLimitSwitchHelpID {
            get {
                return ResourceManager.GetString("labelSWLimitSwitchHelpID", resourceCulture);
            }
        }
        
        internal static string labelSWLimitSwitchText {
            get {
                return ResourceManager.GetString("labelSWLimitSwitchText", resourceCulture);
            }
        }
        
        internal static string labelSWLimitSwitchToolTip {
            get {
                return ResourceManager.GetString("labelSWLimitSwitchToolTip", resourceCulture);
            }
        }
        
        internal static string labelTargetRangeHelpID {
            get {
                return ResourceManager.GetString("labelTargetRangeHelpID", resourceCulture);
            }
        }
        
        internal static string labelTargetRangeText {
            get {
                return ResourceManager.GetString("labelTargetRangeText", resourceCulture);
            }
        }
        
        internal static string labelTargetRangeToolTip {
            get {
                return ResourceManager.GetString("labelTargetRangeToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like every property here, this calls GetString afresh on each read. Holding the returned
        /// string keeps its language even if Culture changes later.
        /// </summary>
        internal static string labelVoltageAtMaxAxisVelocityHelpID {
            get {
                return ResourceManager.GetString("labelVoltageAtMaxAxisVelocityHelpID", resourceCulture);
            }
        }
        
        internal static string labelVoltageAtMaxAxisVelocityText {
            get {
                return ResourceManager.GetString("labelVoltageAtMaxAxisVelocityText", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the last entry. A key absent from all cultures yields null, and a resource set
        /// missing entirely yields MissingManifestResourceException.
        /// </summary>
        internal static string labelVoltageAtMaxAxisVelocityToolTip {
            get {
                return ResourceManager.GetString("labelVoltageAtMaxAxisVelocityToolTip", resourceCulture);
            }
        }
    }
}
