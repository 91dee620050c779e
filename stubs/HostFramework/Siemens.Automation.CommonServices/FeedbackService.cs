// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.Basics;

namespace Siemens.Automation.CommonServices
{
    /// <summary>Keeps every feedback message the parts write and prints it on the console.</summary>
    public class FeedbackService : IDlc, IFeedbackService
    {
        private static readonly List<string> s_Messages = new List<string>();

        /// <summary>All messages written since the start (or the last <see cref="Clear"/>).</summary>
        public static IList<string> AllMessages => s_Messages;

        public static void Clear() => s_Messages.Clear();

        /// <summary>Keeps and prints one message.</summary>
        public static void Add(string messageId, DisplayStrategy displayStrategy, IEnumerable<object> parameters)
        {
            string text = messageId;
            string joined = string.Join(", ", (parameters ?? Enumerable.Empty<object>()).Where(p => p != null && !(p is string s && s.Length == 0)));
            if (joined.Length > 0)
            {
                text += " (" + joined + ")";
            }
            s_Messages.Add(text);
            Console.WriteLine("[feedback " + displayStrategy + "] " + text);
        }

        public IFeedbackContext DefaultContext { get; } = new Context();

        public IFeedbackContext CreateFeedbackContext() => new Context();

        public IList<string> Messages => s_Messages;

        /// <summary>A message to show (its id under the title), kept like a logged one.</summary>
        public IMessageCell CreateMessageCell(string serviceId, string messageId, object title, MessageCellParameters parameters)
        {
            Add(messageId, DisplayStrategy.Dialog, parameters?.Parameters);
            return new MessageCell(messageId, null);
        }

        public bool Attach(IWorkingContext workingContext)
        {
            WorkingContext = workingContext;
            return true;
        }

        public void PostAttach() { }

        public void PreDetach() { }

        public void Detach() { }

        public PreDetachResults CanUnload => PreDetachResults.CanUnload;

        public IDlc Clone(IWorkingContext workingContext) => null;

        public string ClassName => GetType().FullName;

        public IWorkingContext WorkingContext { get; private set; }

        /// <summary>What the user answered to a message.</summary>
        public enum ConfirmationResult
        {
            Respond,
            Yes,
            No,
            Cancel,
            OK = Yes,
            B001_No = No
        }

        private class Context : IFeedbackContext
        {
            public IMessageCell Log(string resourceBaseName, string messageId, DisplayStrategy displayStrategy, MessageCellParameters parameters)
            {
                Add(messageId, displayStrategy, parameters?.Parameters);
                return new MessageCell(messageId, null);
            }

            public IMessageCell Log(string resourceBaseName, string messageId, DisplayStrategy displayStrategy)
            {
                return Log(resourceBaseName, messageId, displayStrategy, (MessageCellParameters)null);
            }

            public void Dispose() { }

            public IMessageCell Log(string resourceBaseName, string messageId, DisplayStrategy displayStrategy, MessageCellParameters parameters, object helpContext = null, IMessageCell parentCell = null)
            {
                return Log(resourceBaseName, messageId, displayStrategy, parameters, parentCell);
            }

            public MultiLanguageString TitleMultiLanguageString { get; set; }

            public void SetTitle(string titleId, Type resourceType) => TitleMultiLanguageString = new MultiLanguageString(titleId, resourceType);

            public IMessageCell Log(string resourceBaseName, string messageId, DisplayStrategy displayStrategy, MessageCellParameters parameters, IMessageCell parentMessageCell)
            {
                Add(messageId, displayStrategy, parameters?.Parameters);
                return new MessageCell(messageId, parentMessageCell);
            }
        }
    }
}
