using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;

namespace Siemens.Welrator.Tech.Framework
{
  /// <summary>
  /// The validation state of a property with its message: the state and the message as
  /// multi-language text; the description is the message's text.
  /// </summary>
  public class TfRolloutInfo : IErrorInfo
  {
    public TfRolloutInfo()
    {
    }

    public TfRolloutInfo(MultiLanguageString errorMessage, ErrorState errorState)
    {
      ErrorMessage = errorMessage;
      ErrorState = errorState;
    }

    /// <summary>
    /// The message of the state; null when there is none.
    /// </summary>
    public MultiLanguageString ErrorMessage { get; set; }

    public ErrorState ErrorState { get; set; }

    public string ErrorDescription
    {
      get { return ErrorMessage?.ToString(); }
      set { ErrorMessage = value; }
    }
  }
}
