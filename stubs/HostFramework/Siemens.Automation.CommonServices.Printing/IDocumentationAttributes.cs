// Part of the stand-in for the host framework.

namespace Siemens.Automation.CommonServices.Printing
{
    public interface IDocumentationAttributes
    {
    }
}
