namespace Siemens.Welrator.OpcUa.Model
{
    using Siemens.Automation.ObjectFrame;
    using System;
    using System.CodeDom.Compiler;
    
    
    [GeneratedCode("Siemens.Automation.ObjectFrame.CodeGenerator", "16.0.0.0")]
    public interface IOpcUaClientConnectionData : IAttributeSet {
        
        int ConnectionTimeout {
            get;
            set;
        }
        
        string DNSServerAddress {
            get;
            set;
        }
        
        int MonitorTime {
            get;
            set;
        }
        
        String ConnectionName {
            get;
            set;
        }
        
        String ServerAddress {
            get;
            set;
        }
        
        String ServerPath {
            get;
            set;
        }
        
        int ServerPort {
            get;
            set;
        }
    }
}
