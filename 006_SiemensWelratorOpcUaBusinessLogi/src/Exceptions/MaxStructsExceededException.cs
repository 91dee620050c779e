using System;
using Siemens.Welrator.OpcUa.BusinessLogic.Properties;
using Siemens.Automation.Basics;


namespace Siemens.Welrator.OpcUa.BusinessLogic.Exceptions 
{

    // this exception is not to be exposed to end users, hence not localized
    // and not derived from OpcUaBusinessLogicException
    class MaxStructsExceededException : Exception
    {
        /// <summary>
        /// Identifier of the feedback message for too many structs; kept as a constant so callers
        /// can report the condition without a localized message.
        /// </summary>
        public const string FeedbackId = "ClientInterface_MsgNoOfStructsExceedsLimit";

        public MaxStructsExceededException()
        {
           
        }

    }
}
