/*
 * Supplies localized strings from a second embedded resource set, with keys covering drive
 * polarity, offset compensation and velocity or full-speed reference controls, through static
 * properties that each fetch one entry by a fixed key. Reads go through a lazily created
 * ResourceManager and a shared resourceCulture. This class holds its own manager and culture
 * fields, so assigning MotorResources.Culture leaves the other resource classes in this namespace
 * untouched.
 */
namespace Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class MotorResources {
        
        /// <summary>
        /// Created by the first property read and reused afterwards. It is separate from the
        /// managers of the sibling resource classes because each static field belongs to its own
        /// class.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Null means each lookup follows the calling thread's CurrentUICulture. A non-null value
        /// overrides that for every thread using this class.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal MotorResources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must match the embedded resource name for this class exactly.
                    // If nothing matches, the error surfaces on the first string lookup, not on
                    // this construction.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources.MotorResources", typeof(MotorResources).Assembly);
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
            // The setter does not touch resourceMan, so the cached manager is kept. Only the
            // culture argument of later GetString calls changes.
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        /// cb entries come as HelpID, Text and ToolTip triples, while the label entries below come
        /// only as Text and ToolTip pairs.
        /// </summary>
        internal static string cbDrivePolarityHelpID {
            get {
                return ResourceManager.GetString("cbDrivePolarityHelpID", resourceCulture);
            }
        }
        
        internal static string cbDrivePolarityText {
            get {
                return ResourceManager.GetString("cbDrivePolarityText", resourceCulture);
            }
        }
        
        internal static string cbDrivePolarityToolTip {
            get {
                return ResourceManager.GetString("cbDrivePolarityToolTip", resourceCulture);
            }
        }
        
        internal static string labelDrivePolarityText {
            get {
                return ResourceManager.GetString("labelDrivePolarityText", resourceCulture);
            }
        }
        
        internal static string labelDrivePolarityToolTip {
            get {
                return ResourceManager.GetString("labelDrivePolarityToolTip", resourceCulture);
            }
        }
        
        internal static string labelOffsetCompensationText {
            get {
                return ResourceManager.GetString("labelOffsetCompensationText", resourceCulture);
            }
        }
        
        internal static string labelOffsetCompensationToolTip {
            get {
                return ResourceManager.GetString("labelOffsetCompensationToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        /// The unit text has its own key pair, separate from labelOffsetCompensation, so the
        /// quantity label and its unit are resolved independently.
        /// </summary>
        internal static string labelOffsetCompensationUnitText {
            get {
                return ResourceManager.GetString("labelOffsetCompensationUnitText", resourceCulture);
            }
        }
        
        internal static string labelOffsetCompensationUnitToolTip {
            get {
                return ResourceManager.GetString("labelOffsetCompensationUnitToolTip", resourceCulture);
            }
        }
        
        internal static string labelReferenceForMaxAxisVelocityText {
            get {
                return ResourceManager.GetString("labelReferenceForMaxAxisVelocityText", resourceCulture);
            }
        }
        
        internal static string labelReferenceForMaxAxisVelocityToolTip {
            get {
                return ResourceManager.GetString("labelReferenceForMaxAxisVelocityToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each read calls GetString again. The manager caches the resource set it loads for each
        /// culture, so repeated reads do not reload the file.
        /// </summary>
        internal static string labelReferenceValueForFullSpeedText {
            get {
                return ResourceManager.GetString("labelReferenceValueForFullSpeedText", resourceCulture);
            }
        }
        
        internal static string labelReferenceValueForFullSpeedToolTip {
            get {
                return ResourceManager.GetString("labelReferenceValueForFullSpeedToolTip", resourceCulture);
            }
        }
        
        internal static string tbOffsetCompensationHelpID {
            get {
                return ResourceManager.GetString("tbOffsetCompensationHelpID", resourceCulture);
            }
        }
        
        internal static string tbOffsetCompensationText {
            get {
                return ResourceManager.GetString("tbOffsetCompensationText", resourceCulture);
            }
        }
        
        internal static string tbOffsetCompensationToolTip {
            get {
                return ResourceManager.GetString("tbOffsetCompensationToolTip", resourceCulture);
            }
        }
        
        internal static string tbReferenceForMaxAxisVelocityHelpID {
            get {
                return ResourceManager.GetString("tbReferenceForMaxAxisVelocityHelpID", resourceCulture);
            }
        }
        
        internal static string tbReferenceForMaxAxisVelocityText {
            get {
                return ResourceManager.GetString("tbReferenceForMaxAxisVelocityText", resourceCulture);
            }
        }
        
        internal static string tbReferenceForMaxAxisVelocityToolTip {
            get {
                return ResourceManager.GetString("tbReferenceForMaxAxisVelocityToolTip", resourceCulture);
            }
        }
        
        internal static string tbReferenceValueForFullSpeedHelpID {
            get {
                return ResourceManager.GetString("tbReferenceValueForFullSpeedHelpID", resourceCulture);
            }
        }
        
        internal static string tbReferenceValueForFullSpeedText {
            get {
                return ResourceManager.GetString("tbReferenceValueForFullSpeedText", resourceCulture);
            }
        }
        
        /// <summary>
        /// If the key is absent from every culture this returns null, and a caller that assigns the
        /// result straight to a control shows no text.
        /// </summary>
        internal static string tbReferenceValueForFullSpeedToolTip {
            get {
                return ResourceManager.GetString("tbReferenceValueForFullSpeedToolTip", resourceCulture);
            }
        }
    }
}
