// Part of the stand-in for the host framework.

using System;
using System.Collections.Generic;
namespace Siemens.Automation.CommonServices.Printing
{
    public class DocumentationObjectParameter
    {
        public object DocumentationServiceProvider { get; set; }

        public object DocumentationObject { get; set; }

        public DocumentationOption SupportedDocumentationOptions { get; set; }
    }
}
