namespace Siemens.Welrator.OpcUa.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class PropertyPage {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal PropertyPage() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Siemens.Welrator.OpcUa.Resources.PropertyPage", typeof(PropertyPage).Assembly);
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
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon ICO_EVVAZA_TabTrustedRootCertification {
            get {
                object obj = ResourceManager.GetObject("ICO_EVVAZA_TabTrustedRootCertification", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon ICO_PE_Device_Unknown {
            get {
                object obj = ResourceManager.GetObject("ICO_PE_Device_Unknown", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon ICO_PE_Goto {
            get {
                object obj = ResourceManager.GetObject("ICO_PE_Goto", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon ICO_PE_Tree_StepDefault {
            get {
                object obj = ResourceManager.GetObject("ICO_PE_Tree_StepDefault", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon ICO_PE_Tree_StepDone {
            get {
                object obj = ResourceManager.GetObject("ICO_PE_Tree_StepDone", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon ICO_PE_Tree_StepOpen {
            get {
                object obj = ResourceManager.GetObject("ICO_PE_Tree_StepOpen", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string label_Address {
            get {
                return ResourceManager.GetString("label_Address", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string label_CheckServerCertificate {
            get {
                return ResourceManager.GetString("label_CheckServerCertificate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string label_ClientCertificate {
            get {
                return ResourceManager.GetString("label_ClientCertificate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string label_ClientOPCUAInterface {
            get {
                return ResourceManager.GetString("label_ClientOPCUAInterface", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string label_CommTimeout {
            get {
                return ResourceManager.GetString("label_CommTimeout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string label_ConnectionName {
            get {
                return ResourceManager.GetString("label_ConnectionName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string label_Device {
            get {
                return ResourceManager.GetString("label_Device", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string label_GlobalSecurityInfo_1 {
            get {
                return ResourceManager.GetString("label_GlobalSecurityInfo_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string label_GlobalSecurityInfo_2 {
            get {
                return ResourceManager.GetString("label_GlobalSecurityInfo_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string label_MonitorTime {
            get {
                return ResourceManager.GetString("label_MonitorTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string label_Password {
            get {
                return ResourceManager.GetString("label_Password", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string label_Path {
            get {
                return ResourceManager.GetString("label_Path", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string label_Port {
            get {
                return ResourceManager.GetString("label_Port", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string label_SecurityMsgMode {
            get {
                return ResourceManager.GetString("label_SecurityMsgMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string label_SecurityPolicy {
            get {
                return ResourceManager.GetString("label_SecurityPolicy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string label_ServerUri {
            get {
                return ResourceManager.GetString("label_ServerUri", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string label_TrustedPartnerCertificates {
            get {
                return ResourceManager.GetString("label_TrustedPartnerCertificates", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string label_UserIdentityTokenType {
            get {
                return ResourceManager.GetString("label_UserIdentityTokenType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string label_UserName {
            get {
                return ResourceManager.GetString("label_UserName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string option_AddUserDefined {
            get {
                return ResourceManager.GetString("option_AddUserDefined", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string prompt_AddNew {
            get {
                return ResourceManager.GetString("prompt_AddNew", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string section_Authentication {
            get {
                return ResourceManager.GetString("section_Authentication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string section_Certificates {
            get {
                return ResourceManager.GetString("section_Certificates", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string section_General {
            get {
                return ResourceManager.GetString("section_General", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string section_InputOutput {
            get {
                return ResourceManager.GetString("section_InputOutput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string section_Inputs {
            get {
                return ResourceManager.GetString("section_Inputs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string section_Languages {
            get {
                return ResourceManager.GetString("section_Languages", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string section_Outputs {
            get {
                return ResourceManager.GetString("section_Outputs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string section_Security {
            get {
                return ResourceManager.GetString("section_Security", resourceCulture);
            }
        }
    }
}
