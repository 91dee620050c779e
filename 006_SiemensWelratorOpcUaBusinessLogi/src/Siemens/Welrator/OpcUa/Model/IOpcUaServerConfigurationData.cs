namespace Siemens.Welrator.OpcUa.Model
{
    using Siemens.Automation.ObjectFrame;
    using System.CodeDom.Compiler;
    
    
    [GeneratedCode("Siemens.Automation.ObjectFrame.CodeGenerator", "16.0.0.0")]
    public interface IOpcUaServerConfigurationData : IAttributeSet {
        
        bool IncludeForDownload {
            get;
            set;
        }
    }
}
