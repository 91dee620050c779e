namespace Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class PositionLimitsResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal PositionLimitsResources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources.PositionLimitsResources", typeof(PositionLimitsResources).Assembly);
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
        
        internal static string cbEnableSWLimitsHelpID {
            get {
                return ResourceManager.GetString("cbEnableSWLimitsHelpID", resourceCulture);
            }
        }
        
        internal static string cbEnableSWLimitsText {
            get {
                return ResourceManager.GetString("cbEnableSWLimitsText", resourceCulture);
            }
        }
        
        internal static string cbEnableSWLimitsToolTip {
            get {
                return ResourceManager.GetString("cbEnableSWLimitsToolTip", resourceCulture);
            }
        }
        
        internal static string LabelIf1Text {
            get {
                return ResourceManager.GetString("LabelIf1Text", resourceCulture);
            }
        }
        
        internal static string LabelIf1ToolTip {
            get {
                return ResourceManager.GetString("LabelIf1ToolTip", resourceCulture);
            }
        }
        
        internal static string labelLinearSWLowerLimitText {
            get {
                return ResourceManager.GetString("labelLinearSWLowerLimitText", resourceCulture);
            }
        }
        
        internal static string labelLinearSWLowerLimitToolTip {
            get {
                return ResourceManager.GetString("labelLinearSWLowerLimitToolTip", resourceCulture);
            }
        }
        
        internal static string labelLinearSWUpperLimitText {
            get {
                return ResourceManager.GetString("labelLinearSWUpperLimitText", resourceCulture);
            }
        }
        
        internal static string labelLinearSWUpperLimitToolTip {
            get {
                return ResourceManager.GetString("labelLinearSWUpperLimitToolTip", resourceCulture);
            }
        }
        
        internal static string labelRadialSWLowerLimitText {
            get {
                return ResourceManager.GetString("labelRadialSWLowerLimitText", resourceCulture);
            }
        }
        
        internal static string labelRadialSWLowerLimitToolTip {
            get {
                return ResourceManager.GetString("labelRadialSWLowerLimitToolTip", resourceCulture);
            }
        }
        
        internal static string labelRadialSWUpperLimitText {
            get {
                return ResourceManager.GetString("labelRadialSWUpperLimitText", resourceCulture);
            }
        }
        
        internal static string labelRadialSWUpperLimitToolTip {
            get {
                return ResourceManager.GetString("labelRadialSWUpperLimitToolTip", resourceCulture);
            }
        }
        
        internal static string labelWarning1Text {
            get {
                return ResourceManager.GetString("labelWarning1Text", resourceCulture);
            }
        }
        
        internal static string labelWarning1ToolTip {
            get {
                return ResourceManager.GetString("labelWarning1ToolTip", resourceCulture);
            }
        }
        
        internal static string labelWarningText {
            get {
                return ResourceManager.GetString("labelWarningText", resourceCulture);
            }
        }
        
        internal static string labelWarningToolTip {
            get {
                return ResourceManager.GetString("labelWarningToolTip", resourceCulture);
            }
        }
        
        internal static string tbLinearSWLowerLimitHelpID {
            get {
                return ResourceManager.GetString("tbLinearSWLowerLimitHelpID", resourceCulture);
            }
        }
        
        internal static string tbLinearSWLowerLimitText {
            get {
                return ResourceManager.GetString("tbLinearSWLowerLimitText", resourceCulture);
            }
        }
        
        internal static string tbLinearSWLowerLimitToolTip {
            get {
                return ResourceManager.GetString("tbLinearSWLowerLimitToolTip", resourceCulture);
            }
        }
        
        internal static string tbLinearSWUpperLimitHelpID {
            get {
                return ResourceManager.GetString("tbLinearSWUpperLimitHelpID", resourceCulture);
            }
        }
        
        internal static string tbLinearSWUpperLimitText {
            get {
                return ResourceManager.GetString("tbLinearSWUpperLimitText", resourceCulture);
            }
        }
        
        internal static string tbLinearSWUpperLimitToolTip {
            get {
                return ResourceManager.GetString("tbLinearSWUpperLimitToolTip", resourceCulture);
            }
        }
        
        internal static string tbRadialSWLowerLimitHelpID {
            get {
                return ResourceManager.GetString("tbRadialSWLowerLimitHelpID", resourceCulture);
            }
        }
        
        internal static string tbRadialSWLowerLimitText {
            get {
                return ResourceManager.GetString("tbRadialSWLowerLimitText", resourceCulture);
            }
        }
        
        internal static string tbRadialSWLowerLimitToolTip {
            get {
                return ResourceManager.GetString("tbRadialSWLowerLimitToolTip", resourceCulture);
            }
        }
        
        internal static string tbRadialSWUpperLimitHelpID {
            get {
                return ResourceManager.GetString("tbRadialSWUpperLimitHelpID", resourceCulture);
            }
        }
        
        internal static string tbRadialSWUpperLimitText {
            get {
                return ResourceManager.GetString("tbRadialSWUpperLimitText", resourceCulture);
            }
        }
        
        internal static string tbRadialSWUpperLimitToolTip {
            get {
                return ResourceManager.GetString("tbRadialSWUpperLimitToolTip", resourceCulture);
            }
        }
    }
}
