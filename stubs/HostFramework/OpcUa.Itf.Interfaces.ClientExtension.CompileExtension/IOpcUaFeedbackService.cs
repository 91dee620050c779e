// Part of the stand-in for the host framework.
using Siemens.Automation.Basics;

namespace OpcUa.Itf.Interfaces.ClientExtension.CompileExtension
{
    /// <summary>The OPC UA feedback texts other products show in their own consistency checks.</summary>
    public interface IOpcUaFeedbackService
    {
        MultiLanguageString GetError_DataDoesNotExistString();

        MultiLanguageString GetError_DataTypeDoesNotMatchString();

        MultiLanguageString GetError_DbAccessibleErrorString();

        MultiLanguageString GetError_HmiAccessibleErrorString();
    }
}
