/*
 * Input for IGuiUpdater.ShowFeedback: a message code, a text and a feedback type.
 */
using JetBrains.Annotations;
using Siemens.Automation.Basics;
using Siemens.Welrator.OpcUa.Base.Types;
using Siemens.Welrator.OpcUa.BusinessLogic.Feedback;

namespace Siemens.Welrator.OpcUa.BusinessLogic
{
  /// <summary>
  /// adapter properties for showing a feedback
  /// </summary>
  internal interface IFeedbackParameters
  {
    FeedbackMessageCodes MessageCode { get; }
    /// <summary>
    /// A single string, not a MultiLanguageString.
    /// </summary>
    string SomeText { get; }
    FeedbackType FeedbackType { get; }
  }
}
