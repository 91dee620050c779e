/*
 * Helpers that put a message and an error state on an IErrorInfo, resolving message ids through
 * CommonResource into MultiLanguageString values.
 */
namespace Siemens.Welrator.Tech.TmBase.Utilities
{
    using Siemens.Automation.Basics;
    using Siemens.Automation.Basics.DataBinding;
    using Siemens.Welrator.Tech.Framework;
    using Siemens.Welrator.Tech.TechModules.Resources;
    using System.Diagnostics.CodeAnalysis;

    public static partial class Extensions
    {

        internal static void SetError(this IErrorInfo errorInfo, string errorId, params object[] args)
        {
            errorInfo.SetError(new MultiLanguageString(errorId, typeof(CommonResource), args));
        }

        internal static void SetError(this IErrorInfo errorInfo, MultiLanguageString errorMessage)
        {
            errorInfo.SetState(errorMessage, ErrorState.Error);
        }

        internal static void SetState(this IErrorInfo errorInfo, string messageId, ErrorState state, params object[] args)
        {
            // A null or empty id clears the message but still sets the state.
            errorInfo.SetState(string.IsNullOrEmpty(messageId) ? null : new MultiLanguageString(messageId, typeof(CommonResource), args), state);
        }

        internal static void SetState(this IErrorInfo errorInfo, MultiLanguageString errorMessage, ErrorState state)
        {
            errorInfo.ErrorState = state;
            // A TfRolloutInfo keeps the localizable message itself. Other implementations get only
            // its ToString text, or null.
            var rolloutInfo = errorInfo as TfRolloutInfo;
            if (rolloutInfo != null)
            {
                rolloutInfo.ErrorMessage = errorMessage;
            }
            else
            {
                errorInfo.ErrorDescription = errorMessage != null ? errorMessage.ToString() : null;
            }
        }
    }
}
