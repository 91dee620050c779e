// Part of the stand-in for the host framework.
using Siemens.Automation.CommonServices;

namespace Siemens.Welrator.PlcLanguages.Public.BlockInterface
{
    public interface IBLBlockInterface
    {
        IFeedbackContext EditorFeedbackContext { get; set; }

        IMember GetIMember(string name, bool create);
    }
}
