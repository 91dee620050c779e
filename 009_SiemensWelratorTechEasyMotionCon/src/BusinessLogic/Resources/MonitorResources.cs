/*
 * Supplies localized strings from one embedded resource set through static read-only properties,
 * each returning the entry whose key is written inside it. Every property reads the
 * ResourceManager getter, which creates one manager on first use and returns that same one
 * afterwards, and passes the static resourceCulture to GetString. No setup call is needed: the
 * first property read creates the manager, and assigning Culture before reading only changes which
 * translation comes back. Keys are grouped by control prefix (checkBox, label, tb) with Text and
 * ToolTip suffixes, and the checkBox and tb groups also have a HelpID entry.
 */
namespace Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class MonitorResources {
        
        /// <summary>
        /// Null until the first lookup, then filled by the ResourceManager getter and never
        /// cleared. Because it is static, one manager serves every property and every caller of
        /// this class.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Passed to every GetString call in this class. While it is null, ResourceManager falls
        /// back to the calling thread's CurrentUICulture, so each thread gets its own UI language.
        /// Once it is set, the static field applies to all threads at once.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// Every member shown is static, so an instance would carry no state. The attribute
        /// silences the code-analysis warning about this empty constructor never being called.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal MonitorResources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            // The base name must equal the namespace-qualified name of the embedded .resources
            // file in this assembly. A mismatch does not fail here; the first GetString throws
            // MissingManifestResourceException instead.
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The Assembly argument tells the manager where the neutral resources live.
                    // Satellite assemblies for other cultures are probed relative to that
                    // assembly.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources.MonitorResources", typeof(MonitorResources).Assembly);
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
            // Setting null sends lookups back to each thread's CurrentUICulture. The new value
            // only affects later property reads; text already copied into controls keeps its
            // earlier language.
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        /// The key is passed verbatim and matched case-sensitively, because IgnoreCase keeps its
        /// default of false. A key found in no culture makes GetString return null rather than
        /// throw, so a misspelled key shows up as a null string.
        /// </summary>
        internal static string checkBoxMonitorTargetApproachHelpID {
            get {
                return ResourceManager.GetString("checkBoxMonitorTargetApproachHelpID", resourceCulture);
            }
        }
        
        /// <summary>
        /// Lookup walks from the chosen culture through its parent cultures to the neutral
        /// resources. If a translation lacks this key, the neutral text is returned, not null.
        /// </summary>
        internal static string checkBoxMonitorTargetApproachText {
            get {
                return ResourceManager.GetString("checkBoxMonitorTargetApproachText", resourceCulture);
            }
        }
        
        internal static string checkBoxMonitorTargetApproachToolTip {
            get {
                return ResourceManager.GetString("checkBoxMonitorTargetApproachToolTip", resourceCulture);
            }
        }
        
        internal static string labelLinearStandstillRangeText {
            get {
                return ResourceManager.GetString("labelLinearStandstillRangeText", resourceCulture);
            }
        }
        
        internal static string labelLinearStandstillRangeToolTip {
            get {
                return ResourceManager.GetString("labelLinearStandstillRangeToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key is spelled labelLinearTargeRange, which differs from the tbLinearTargetRange
        /// keys further down. Each property finds only the entry stored under exactly its own
        /// spelling.
        /// </summary>
        internal static string labelLinearTargeRangeText {
            get {
                return ResourceManager.GetString("labelLinearTargeRangeText", resourceCulture);
            }
        }
        
        internal static string labelLinearTargeRangeToolTip {
            get {
                return ResourceManager.GetString("labelLinearTargeRangeToolTip", resourceCulture);
            }
        }
        
        internal static string labelMaxAllowedForFollowingDistanceText {
            get {
                return ResourceManager.GetString("labelMaxAllowedForFollowingDistanceText", resourceCulture);
            }
        }
        
        internal static string labelMaxAllowedForFollowingDistanceToolTip {
            get {
                return ResourceManager.GetString("labelMaxAllowedForFollowingDistanceToolTip", resourceCulture);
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
        
        /// <summary>
        /// The unit has its own Text/ToolTip pair, separate from the
        /// labelMonitoringTimeForTargetApproach pair above, so the two strings are translated and
        /// looked up independently.
        /// </summary>
        internal static string labelMonitoringTimeForTargetApproachUnitText {
            get {
                return ResourceManager.GetString("labelMonitoringTimeForTargetApproachUnitText", resourceCulture);
            }
        }
        
        internal static string labelMonitoringTimeForTargetApproachUnitToolTip {
            get {
                return ResourceManager.GetString("labelMonitoringTimeForTargetApproachUnitToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        /// The spelling labelRadialAxisStillstandRange is kept as is; it does not match the
        /// tbRadialStandstillRange keys below. Each lookup needs its exact stored name.
        /// </summary>
        internal static string labelRadialAxisStillstandRangeText {
            get {
                return ResourceManager.GetString("labelRadialAxisStillstandRangeText", resourceCulture);
            }
        }
        
        internal static string labelRadialAxisStillstandRangeToolTip {
            get {
                return ResourceManager.GetString("labelRadialAxisStillstandRangeToolTip", resourceCulture);
            }
        }
        
        internal static string labelRadialAxisTargeRangeText {
            get {
                return ResourceManager.GetString("labelRadialAxisTargeRangeText", resourceCulture);
            }
        }
        
        internal static string labelRadialAxisTargeRangeToolTip {
            get {
                return ResourceManager.GetString("labelRadialAxisTargeRangeToolTip", resourceCulture);
            }
        }
        
        internal static string labelTargetLinearText {
            get {
                return ResourceManager.GetString("labelTargetLinearText", resourceCulture);
            }
        }
        
        internal static string labelTargetLinearToolTip {
            get {
                return ResourceManager.GetString("labelTargetLinearToolTip", resourceCulture);
            }
        }
        
        internal static string labelTargetRotaryText {
            get {
                return ResourceManager.GetString("labelTargetRotaryText", resourceCulture);
            }
        }
        
        internal static string labelTargetRotaryToolTip {
            get {
                return ResourceManager.GetString("labelTargetRotaryToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        /// A HelpID comes back as a plain string like every other entry. Nothing here parses or
        /// validates it; whatever is stored under the key is handed to the caller as is.
        /// </summary>
        internal static string tbLinearStandstillRangeHelpID {
            get {
                return ResourceManager.GetString("tbLinearStandstillRangeHelpID", resourceCulture);
            }
        }
        
        internal static string tbLinearStandstillRangeText {
            get {
                return ResourceManager.GetString("tbLinearStandstillRangeText", resourceCulture);
            }
        }
        
        internal static string tbLinearStandstillRangeToolTip {
            get {
                return ResourceManager.GetString("tbLinearStandstillRangeToolTip", resourceCulture);
            }
        }
        
        internal static string tbLinearTargetRangeHelpID {
            get {
                return ResourceManager.GetString("tbLinearTargetRangeHelpID", resourceCulture);
            }
        }
        
        internal static string tbLinearTargetRangeText {
            get {
                return ResourceManager.GetString("tbLinearTargetRangeText", resourceCulture);
            }
        }
        
        internal static string tbLinearTargetRangeToolTip {
            get {
                return ResourceManager.GetString("tbLinearTargetRangeToolTip", resourceCulture);
            }
        }
        
        internal static string tbMaxAllowedForFollowingDistanceHelpID {
            get {
                return ResourceManager.GetString("tbMaxAllowedForFollowingDistanceHelpID", resourceCulture);
            }
        }
        
        internal static string tbMaxAllowedForFollowingDistanceText {
            get {
                return ResourceManager.GetString("tbMaxAllowedForFollowingDistanceText", resourceCulture);
            }
        }
        
        internal static string tbMaxAllowedForFollowingDistanceToolTip {
            get {
                return ResourceManager.GetString("tbMaxAllowedForFollowingDistanceToolTip", resourceCulture);
            }
        }
        
        internal static string tbMonitoringTimeForTargetApproachHelpID {
            get {
                return ResourceManager.GetString("tbMonitoringTimeForTargetApproachHelpID", resourceCulture);
            }
        }
        
        internal static string tbMonitoringTimeForTargetApproachText {
            get {
                return ResourceManager.GetString("tbMonitoringTimeForTargetApproachText", resourceCulture);
            }
        }
        
        internal static string tbMonitoringTimeForTargetApproachToolTip {
            get {
                return ResourceManager.GetString("tbMonitoringTimeForTargetApproachToolTip", resourceCulture);
            }
        }
        
        internal static string tbRadialAxisTargetRangeHelpID {
            get {
                return ResourceManager.GetString("tbRadialAxisTargetRangeHelpID", resourceCulture);
            }
        }
        
        internal static string tbRadialAxisTargetRangeText {
            get {
                return ResourceManager.GetString("tbRadialAxisTargetRangeText", resourceCulture);
            }
        }
        
        internal static string tbRadialAxisTargetRangeToolTip {
            get {
                return ResourceManager.GetString("tbRadialAxisTargetRangeToolTip", resourceCulture);
            }
        }
        
        internal static string tbRadialStandstillRangeHelpID {
            get {
                return ResourceManager.GetString("tbRadialStandstillRangeHelpID", resourceCulture);
            }
        }
        
        internal static string tbRadialStandstillRangeText {
            get {
                return ResourceManager.GetString("tbRadialStandstillRangeText", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the last entry. A key added to the resource file has no typed access until a
        /// matching property is written here; until then callers must pass the key to
        /// ResourceManager.GetString themselves.
        /// </summary>
        internal static string tbRadialStandstillRangeToolTip {
            get {
                return ResourceManager.GetString("tbRadialStandstillRangeToolTip", resourceCulture);
            }
        }
    }
}
