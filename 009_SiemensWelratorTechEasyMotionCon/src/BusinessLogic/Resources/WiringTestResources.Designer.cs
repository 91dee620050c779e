namespace Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class WiringTestResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal WiringTestResources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources.WiringTestResou" +
                            "rces", typeof(WiringTestResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string labelWiringTestDirectionRequestText {
            get {
                return ResourceManager.GetString("labelWiringTestDirectionRequestText", resourceCulture);
            }
        }
        
        internal static string labelWiringTestDirectionRequestToolTip {
            get {
                return ResourceManager.GetString("labelWiringTestDirectionRequestToolTip", resourceCulture);
            }
        }
        
        internal static string labelWiringTestResultsText {
            get {
                return ResourceManager.GetString("labelWiringTestResultsText", resourceCulture);
            }
        }
        
        internal static string labelWiringTestResultsToolTip {
            get {
                return ResourceManager.GetString("labelWiringTestResultsToolTip", resourceCulture);
            }
        }
        
        internal static string rbNoHelpID {
            get {
                return ResourceManager.GetString("rbNoHelpID", resourceCulture);
            }
        }
        
        internal static string rbNoText {
            get {
                return ResourceManager.GetString("rbNoText", resourceCulture);
            }
        }
        
        internal static string rbNoToolTip {
            get {
                return ResourceManager.GetString("rbNoToolTip", resourceCulture);
            }
        }
        
        internal static string rbYesHelpID {
            get {
                return ResourceManager.GetString("rbYesHelpID", resourceCulture);
            }
        }
        
        internal static string rbYesText {
            get {
                return ResourceManager.GetString("rbYesText", resourceCulture);
            }
        }
        
        internal static string rbYesToolTip {
            get {
                return ResourceManager.GetString("rbYesToolTip", resourceCulture);
            }
        }
    }
}
