/*
 * Supplies localized strings from the embedded resource set whose keys cover output module
 * selection, channel number, input and output addresses and the output FB controls, through static
 * properties that each fetch one entry by a fixed key. Every property reads the lazily built
 * ResourceManager and passes the static resourceCulture, so one Culture assignment changes the
 * language of every later read from this class. The cb and tb keys come as HelpID, Text and
 * ToolTip triples, and the label keys as Text and ToolTip pairs.
 */
namespace Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class OutputInterfacesResources {
        
        /// <summary>
        /// Filled on the first access to any string property or to ResourceManager, and never
        /// reset. All lookups in this class share it.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Stays null unless Culture is assigned. While it is null, GetString uses the current
        /// thread's UI culture at the moment of each call.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal OutputInterfacesResources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    // This name must equal the embedded resource's full name. Renaming the class,
                    // its namespace or the resource file without updating this string makes
                    // lookups throw MissingManifestResourceException.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources.OutputInterfacesResources", typeof(OutputInterfacesResources).Assembly);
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
            // Any CultureInfo is accepted, including one with no satellite resources; lookups then
            // fall back through parent cultures to the neutral strings.
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        /// The key literal must match the resource entry exactly, including case, because the
        /// manager compares names case-sensitively by default.
        /// </summary>
        internal static string cbOutputModuleHelpID {
            get {
                return ResourceManager.GetString("cbOutputModuleHelpID", resourceCulture);
            }
        }
        
        internal static string cbOutputModuleText {
            get {
                return ResourceManager.GetString("cbOutputModuleText", resourceCulture);
            }
        }
        
        internal static string cbOutputModuleToolTip {
            get {
                return ResourceManager.GetString("cbOutputModuleToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        /// Label entries have no HelpID here; only the cb and tb groups include one.
        /// </summary>
        internal static string labelOutputChannelNumberText {
            get {
                return ResourceManager.GetString("labelOutputChannelNumberText", resourceCulture);
            }
        }
        
        internal static string labelOutputChannelNumberToolTip {
            get {
                return ResourceManager.GetString("labelOutputChannelNumberToolTip", resourceCulture);
            }
        }
        
        internal static string labelOutputModuleInputAddressesText {
            get {
                return ResourceManager.GetString("labelOutputModuleInputAddressesText", resourceCulture);
            }
        }
        
        internal static string labelOutputModuleInputAddressesToolTip {
            get {
                return ResourceManager.GetString("labelOutputModuleInputAddressesToolTip", resourceCulture);
            }
        }
        
        internal static string labelOutputModuleOutputAddressesText {
            get {
                return ResourceManager.GetString("labelOutputModuleOutputAddressesText", resourceCulture);
            }
        }
        
        internal static string labelOutputModuleOutputAddressesToolTip {
            get {
                return ResourceManager.GetString("labelOutputModuleOutputAddressesToolTip", resourceCulture);
            }
        }
        
        internal static string labelOutputModuleText {
            get {
                return ResourceManager.GetString("labelOutputModuleText", resourceCulture);
            }
        }
        
        internal static string labelOutputModuleToolTip {
            get {
                return ResourceManager.GetString("labelOutputModuleToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        /// FB is kept exactly as it appears in the key name; the lookup needs that exact text.
        /// </summary>
        internal static string labelOutputUsingFBText {
            get {
                return ResourceManager.GetString("labelOutputUsingFBText", resourceCulture);
            }
        }
        
        internal static string labelOutputUsingFBToolTip {
            get {
                return ResourceManager.GetString("labelOutputUsingFBToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        /// A HelpID comes back as an ordinary string, and any conversion or use of it happens in
        /// the caller.
        /// </summary>
        internal static string tbOutputChannelNumberHelpID {
            get {
                return ResourceManager.GetString("tbOutputChannelNumberHelpID", resourceCulture);
            }
        }
        
        internal static string tbOutputChannelNumberText {
            get {
                return ResourceManager.GetString("tbOutputChannelNumberText", resourceCulture);
            }
        }
        
        internal static string tbOutputChannelNumberToolTip {
            get {
                return ResourceManager.GetString("tbOutputChannelNumberToolTip", resourceCulture);
            }
        }
        
        internal static string tbOutputModuleInputAddressesHelpID {
            get {
                return ResourceManager.GetString("tbOutputModuleInputAddressesHelpID", resourceCulture);
            }
        }
        
        internal static string tbOutputModuleInputAddressesText {
            get {
                return ResourceManager.GetString("tbOutputModuleInputAddressesText", resourceCulture);
            }
        }
        
        internal static string tbOutputModuleInputAddressesToolTip {
            get {
                return ResourceManager.GetString("tbOutputModuleInputAddressesToolTip", resourceCulture);
            }
        }
        
        internal static string tbOutputModuleOutputAddressesHelpID {
            get {
                return ResourceManager.GetString("tbOutputModuleOutputAddressesHelpID", resourceCulture);
            }
        }
        
        internal static string tbOutputModuleOutputAddressesText {
            get {
                return ResourceManager.GetString("tbOutputModuleOutputAddressesText", resourceCulture);
            }
        }
        
        internal static string tbOutputModuleOutputAddressesToolTip {
            get {
                return ResourceManager.GetString("tbOutputModuleOutputAddressesToolTip", resourceCulture);
            }
        }
        
        internal static string tbOutputUsingFBHelpID {
            get {
                return ResourceManager.GetString("tbOutputUsingFBHelpID", resourceCulture);
            }
        }
        
        internal static string tbOutputUsingFBText {
            get {
                return ResourceManager.GetString("tbOutputUsingFBText", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the last entry. A null result means the key is missing from every culture, not
        /// that the stored text is empty.
        /// </summary>
        internal static string tbOutputUsingFBToolTip {
            get {
                return ResourceManager.GetString("tbOutputUsingFBToolTip", resourceCulture);
            }
        }
    }
}
