using Siemens.Automation.CommonServices;
using Siemens.Welrator.OpcUa.BusinessLogic.Feedback;

namespace Siemens.Welrator.OpcUa.BusinessLogic
{
  /// <summary>
  /// adapter properties for the user action (a click)
  /// </summary>
  internal interface IFeedbackResult
  {
    /// <summary>
    /// The option the user chose in the feedback.
    /// </summary>
    FeedbackResult.Options Option { get; }
    /// <summary>
    /// The message cell the answer refers to.
    /// </summary>
    IMessageCell Result { get; }
  }
}
