// Part of the stand-in for the host framework.

namespace Siemens.Automation.CommonServices.Printing
{
    public class DocumentationObjectParameter
    {
        public object DocumentationServiceProvider { get; set; }

        public object DocumentationObject { get; set; }

        public DocumentationOption SupportedDocumentationOptions { get; set; }
    }
}
