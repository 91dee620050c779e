// Part of the stand-in for the host framework.
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;

namespace Siemens.Automation.UI.Controls
{
    /// <summary>The validation state a control rolls out beside a value: a state and its message.</summary>
    public class RolloutInfo : IErrorInfo
    {
        public RolloutInfo()
        {
        }

        public RolloutInfo(MultiLanguageString errorMessage, ErrorState errorState)
        {
            ErrorMessage = errorMessage;
            ErrorState = errorState;
        }

        public MultiLanguageString ErrorMessage { get; set; }

        public ErrorState ErrorState { get; set; }

        public string ErrorDescription
        {
            get { return ErrorMessage?.ToString(); }
            set { ErrorMessage = value; }
        }
    }
}
