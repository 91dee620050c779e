/*
 * Turns parser error information into a message for the feedback displayer. Both entry points
 * follow the same path: a null displayer makes them return at once, and a null error becomes a
 * generic error. The error's line number, position, reader name, additional info and the file name
 * become message cell parameters, and the error type picks the message id. ShowMessageBox shows a
 * message box, while LogError logs the message and shows a box only when the message view is
 * closed. No state is kept between calls.
 */
namespace Siemens.Welrator.OpcUa.BusinessLogic.Parser
{
    using Siemens.Automation.CommonServices;
    using static Siemens.Welrator.OpcUa.Base.Types.UaNodeSet;
    using Siemens.Welrator.OpcUa.BusinessLogic.Feedback;

    /// <summary>
    /// Class to handle all kinds of messages to show in Message View
    /// </summary>
    internal class DisplayError
    {
        internal static void ShowMessageBox(
            FeedbackDisplayer feedbackDisplayer,
            ErrorInformation errorInfo,
            string fileName,
            string titleId)
        {
            if (feedbackDisplayer == null)
            {
                return;
            }

            // The null replacement must come first, because the next two calls read errorInfo's
            // members and would throw NullReferenceException on a null error.
            errorInfo = CreateErrorInfo(errorInfo);
            var messageParamter = CreateMessageCellParameters(errorInfo, fileName);
            var messageId = GetMessageId(errorInfo);

            // A null or empty titleId selects the overload without a title, so an empty string is
            // never passed on as a title.
            if (string.IsNullOrEmpty(titleId))
            {
                feedbackDisplayer.LogMessage(
                    messageId,
                    messageParamter,
                    DisplayStrategy.ShowMessageBox);
            }
            else
            {
                feedbackDisplayer.LogMessage(
                    messageId,
                    messageParamter,
                    DisplayStrategy.ShowMessageBox,
                    titleId);
            }
        }

        internal static void LogError(FeedbackDisplayer feedbackDisplayer, ErrorInformation errorInfo, string fileName)
        {
            if (feedbackDisplayer == null)
            {
                return;
            }

            errorInfo = CreateErrorInfo(errorInfo);
            var messageParamter = CreateMessageCellParameters(errorInfo, fileName);
            var messageId = GetMessageId(errorInfo);
            // Unlike ShowMessageBox, this path takes no title and always uses the log strategy.
            feedbackDisplayer.LogMessage(
                    messageId,
                    messageParamter,
                    DisplayStrategy.LogAndShowMessageBoxWhenMessageViewClosed);
        }

        private static ErrorInformation CreateErrorInfo(ErrorInformation errorInfo)
        {
            // Example: a null argument yields a new ErrorInformation with Type GenericError, which
            // GetMessageId sends through its default case to "ServerInterfaceGenericError".
            ErrorInformation newErrorInfo = errorInfo ?? new ErrorInformation()
            {
                Type = ErrorInformation.ErrorType.GenericError
            };

            return newErrorInfo;
        }

        private static MessageCellParameters CreateMessageCellParameters(
            ErrorInformation errorInfo,
            string fileName)
        {
                // The first cell parameter is always null; null reader name, additional info and
                // file name become empty strings, while line number and position pass through
                // unchanged.
                return new MessageCellParameters(
                    null,
                    errorInfo.LineNumber, errorInfo.LinePosition, errorInfo.ReaderName ?? string.Empty,
                    errorInfo.AdditionalInfo ?? string.Empty,
                    fileName ?? string.Empty);
        }

        /// <summary>
        /// Reads errorInfo.Type without a null check, so callers must pass a non-null error; inside
        /// this class it always receives the result of CreateErrorInfo.
        /// </summary>
        internal static string GetMessageId(ErrorInformation errorInfo)
        {
            string messageId;
            switch (errorInfo.Type)
            {
                // NoError is the only case that returns an empty id, and ShowMessageBox and
                // LogError still pass that empty id on to LogMessage.
                case ErrorInformation.ErrorType.NoError:
                    return string.Empty;
                case ErrorInformation.ErrorType.EmptyFile:
                    messageId = "ServerInterfaceEmptyFile";
                    break;
                case ErrorInformation.ErrorType.DuplicateNode:
                    messageId = "ServerInterfaceDuplicateNode";
                    break;
                case ErrorInformation.ErrorType.InvalidNodeId:
                    messageId = "ServerInterfaceInvalidNodeId";
                    break;
                case ErrorInformation.ErrorType.InvalidQualifiedName:
                    messageId = "ServerInterfaceInvalidQualifiedName";
                    break;
                case ErrorInformation.ErrorType.DuplicateAlias:
                    messageId = "ServerInterfaceDuplicateAlias";
                    break;
                case ErrorInformation.ErrorType.MultipleExtensions:
                    messageId = "ServerInterfaceMultipleExtensions";
                    break;
                case ErrorInformation.ErrorType.InvalidExtension:
                    messageId = "ServerInterfaceInvalidExtension";
                    break;
                case ErrorInformation.ErrorType.InvalidNamespace:
                    messageId = "ServerInterfaceInvalidNamespace";
                    break;
                case ErrorInformation.ErrorType.ImportCanceled:
                    messageId = "ServerInterfaceCanceled";
                    break;
                case ErrorInformation.ErrorType.MaximumImportFileSizeExceed:
                    messageId = "ServerInterfaceMaxImportSizeExceeded";
                    break;
                case ErrorInformation.ErrorType.OpcUaSchemaNotSpecified:
                    messageId = "ServerInterfaceOpcUaSchemaNotSpecified";        
                    break;
                // Every type not listed above, GenericError included, falls back to the generic
                // message id.
                default:
                    messageId = "ServerInterfaceGenericError";
                    break;
            }
            return messageId;
        }
    }
}
