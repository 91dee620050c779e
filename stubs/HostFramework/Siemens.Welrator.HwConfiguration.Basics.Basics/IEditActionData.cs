// Part of the stand-in for the host framework.
using Siemens.Automation.CommonServices;
using Siemens.Automation.Basics.DataBinding;

namespace Siemens.Welrator.HwConfiguration.Basics.Basics
{
    public interface IEditActionData
    {
        IActionDataEditItem AddItemToEdit(IConfigObject configObject);
        void Init(IFeedbackContext feedbackContext, string name);
        IPropertyContainer PropertyContainer { get; }
    }
}
