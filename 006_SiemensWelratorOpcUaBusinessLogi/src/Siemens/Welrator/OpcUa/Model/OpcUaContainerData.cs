namespace Siemens.Welrator.OpcUa.Model
{
    using Siemens.Automation.ObjectFrame;
    using System.CodeDom.Compiler;
    
    
    [GeneratedCode("Siemens.Automation.ObjectFrame.CodeGenerator", "16.0.0.0")]
    public enum UAUserIdentyTokenType {
        
        UAUITT_Anonymous = 0,
        UAUITT_Username = 1,
        UAUITT_x509 = 2,
        UAUITT_IssuedToken = 3,
        UAUITT_WELRATORUser = 42,
        
        Anonymous = UAUITT_Anonymous,
        
        Username = UAUITT_Username,
        
        WelratorUserFederation = UAUITT_WELRATORUser
    }
    
    [GeneratedCode("Siemens.Automation.ObjectFrame.CodeGenerator", "16.0.0.0")]
    public enum UATransportProfile {
        
        UATP_UATcp = 1,
        UATP_WSHttpBinary = 2,
        UATP_WSHttpXmlOrBinary = 3,
        UATP_WSHttpXml = 4,
    }
    
    [GeneratedCode("Siemens.Automation.ObjectFrame.CodeGenerator", "16.0.0.0")]
    public enum UASecurityPolicy {
        
        UASP_BestAvailable = 0,
        UASP_None = 1,
        UASP_Basic128Rsa15 = 2,
        UASP_Basic256 = 3,
        UASP_Basic256Sha256 = 4,
    }
    
    [GeneratedCode("Siemens.Automation.ObjectFrame.CodeGenerator", "16.0.0.0")]
    public enum UASecurityMsgMode {
        
        UASMM_BestAvailable = 0,
        UASMM_None = 1,
        UASMM_Sign = 2,
        UASMM_SignEncrypt = 3,
        
        None = UASMM_None
    }
    
    [GeneratedCode("Siemens.Automation.ObjectFrame.CodeGenerator", "16.0.0.0")]
    public interface IOpcUaContainerData : IAttributeSet {
        
        CoreXmlBlob EditorSettings {
            get;
            set;
        }
    }
}
