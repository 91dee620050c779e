namespace Siemens.Welrator.OpcUa.Model
{
    using Siemens.Automation.ObjectFrame;
    using System;
    using System.CodeDom.Compiler;
    
    
    [GeneratedCode("Siemens.Automation.ObjectFrame.CodeGenerator", "16.0.0.0")]
    public interface IOpcUaClientLanguagesData : IAttributeSet {
        
        String LocaleID0 {
            get;
            set;
        }
        
        String LocaleID1 {
            get;
            set;
        }
        
        String LocaleID2 {
            get;
            set;
        }
        
        String LocaleID3 {
            get;
            set;
        }
        
        String LocaleID4 {
            get;
            set;
        }
    }
}
