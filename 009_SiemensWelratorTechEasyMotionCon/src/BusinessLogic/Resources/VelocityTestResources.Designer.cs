namespace Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class VelocityTestResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal VelocityTestResources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources.VelocityTestR" +
                            "esources", typeof(VelocityTestResources).Assembly);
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
        
        internal static string buttonCheckInHelpID {
            get {
                return ResourceManager.GetString("buttonCheckInHelpID", resourceCulture);
            }
        }
        
        internal static string buttonCheckInText {
            get {
                return ResourceManager.GetString("buttonCheckInText", resourceCulture);
            }
        }
        
        internal static string buttonCheckInToolTip {
            get {
                return ResourceManager.GetString("buttonCheckInToolTip", resourceCulture);
            }
        }
        
        internal static string labelAcceptParamText {
            get {
                return ResourceManager.GetString("labelAcceptParamText", resourceCulture);
            }
        }
        
        internal static string labelAcceptParamToolTip {
            get {
                return ResourceManager.GetString("labelAcceptParamToolTip", resourceCulture);
            }
        }
        
        internal static string labelAxisVelParamText {
            get {
                return ResourceManager.GetString("labelAxisVelParamText", resourceCulture);
            }
        }
        
        internal static string labelAxisVelParamToolTip {
            get {
                return ResourceManager.GetString("labelAxisVelParamToolTip", resourceCulture);
            }
        }
        
        internal static string labelVelocityTestResultsText {
            get {
                return ResourceManager.GetString("labelVelocityTestResultsText", resourceCulture);
            }
        }
        
        internal static string labelVelocityTestResultsToolTip {
            get {
                return ResourceManager.GetString("labelVelocityTestResultsToolTip", resourceCulture);
            }
        }
        
        internal static string lErmittelterWertHelpID {
            get {
                return ResourceManager.GetString("lErmittelterWertHelpID", resourceCulture);
            }
        }
        
        internal static string lErmittelterWertText {
            get {
                return ResourceManager.GetString("lErmittelterWertText", resourceCulture);
            }
        }
        
        internal static string lErmittelterWertToolTip {
            get {
                return ResourceManager.GetString("lErmittelterWertToolTip", resourceCulture);
            }
        }
        
        internal static string lKonfigurierterWertHelpID {
            get {
                return ResourceManager.GetString("lKonfigurierterWertHelpID", resourceCulture);
            }
        }
        
        internal static string lKonfigurierterWertText {
            get {
                return ResourceManager.GetString("lKonfigurierterWertText", resourceCulture);
            }
        }
        
        internal static string lKonfigurierterWertToolTip {
            get {
                return ResourceManager.GetString("lKonfigurierterWertToolTip", resourceCulture);
            }
        }
        
        internal static string textBoxMaxAxisVelocity2HelpID {
            get {
                return ResourceManager.GetString("textBoxMaxAxisVelocity2HelpID", resourceCulture);
            }
        }
        
        internal static string textBoxMaxAxisVelocity2Text {
            get {
                return ResourceManager.GetString("textBoxMaxAxisVelocity2Text", resourceCulture);
            }
        }
        
        internal static string textBoxMaxAxisVelocity2ToolTip {
            get {
                return ResourceManager.GetString("textBoxMaxAxisVelocity2ToolTip", resourceCulture);
            }
        }
        
        internal static string textBoxMaxAxisVelocityHelpID {
            get {
                return ResourceManager.GetString("textBoxMaxAxisVelocityHelpID", resourceCulture);
            }
        }
        
        internal static string textBoxMaxAxisVelocityText {
            get {
                return ResourceManager.GetString("textBoxMaxAxisVelocityText", resourceCulture);
            }
        }
        
        internal static string textBoxMaxAxisVelocityToolTip {
            get {
                return ResourceManager.GetString("textBoxMaxAxisVelocityToolTip", resourceCulture);
            }
        }
    }
}
