// Part of the stand-in for the host framework.

namespace Siemens.Automation.CommonServices.Printing.Client
{
    public interface IDocumentationContentExtractor
    {
    }
}
