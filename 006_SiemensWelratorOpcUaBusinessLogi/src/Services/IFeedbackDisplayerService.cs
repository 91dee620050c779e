/*
 * Declares one call that turns a feedback message code into a message cell.
 */
using Siemens.Automation.CommonServices;
using Siemens.Welrator.OpcUa.BusinessLogic.Feedback;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services
{
    internal interface IFeedbackDisplayerService
    {
        IMessageCell ShowFeedback(FeedbackMessageCodes messageCode);
    }
}
