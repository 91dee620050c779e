namespace Siemens.Welrator.OpcUa.Model
{
    using Siemens.Automation.ObjectFrame;
    using System;
    using System.CodeDom.Compiler;
    
    
    [GeneratedCode("Siemens.Automation.ObjectFrame.CodeGenerator", "16.0.0.0")]
    public interface IOpcUaClientSecurityData : IAttributeSet {
        
        long CertificateID {
            get;
            set;
        }
        
        bool CheckServerCertificate {
            get;
            set;
        }
        
        UASecurityMsgMode SecurityMsgMode {
            get;
            set;
        }
        
        UASecurityPolicy SecurityPolicy {
            get;
            set;
        }
        
        UATransportProfile TransportProfile {
            get;
            set;
        }
        
        UAUserIdentyTokenType UserIdentityTokenType {
            get;
            set;
        }
        
        String Password {
            get;
            set;
        }
        
        String UserName {
            get;
            set;
        }
    }
}
