using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;
using Siemens.Welrator.OpcUa.BusinessLogic.Feedback;


namespace Siemens.Welrator.OpcUa.BusinessLogic.Services
{
  /// <summary>
  /// A thin wrapper, so callers depend on the service interface and not on FeedbackDisplayer
  /// itself.
  /// </summary>
  internal class FeedbackDisplayerService : IFeedbackDisplayerService
  {

    private readonly FeedbackDisplayer m_FeedbackDisplayer;

    /// <summary>
    /// The given working context which should contain all necessary data and providers that helps to create and operate the data
    /// </summary>
    /// <param name="workingContext"></param>
    public FeedbackDisplayerService(IWorkingContext workingContext)
    {
      m_FeedbackDisplayer = new FeedbackDisplayer(workingContext);
    }

    /// <summary>
    /// this method will display the given message ind the output window. It will also format the message and provide
    /// the duplicate check.
    /// </summary>
    /// <param name="messageCode">The message code to be display</param>
    /// <returns>Returns a message cell which contains all information of this message, or null if this feedback is vanished.</returns>
    public IMessageCell ShowFeedback(FeedbackMessageCodes messageCode)
    {
      // Returns null when the displayer drops the message, for example as a duplicate, so callers
      // must check for null.
      return m_FeedbackDisplayer?.DisplayInfoMessage(messageCode);
    }

  }
}
