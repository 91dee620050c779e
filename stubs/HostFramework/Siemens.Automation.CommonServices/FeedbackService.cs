// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.Basics;

namespace Siemens.Automation.CommonServices
{
    /// <summary>Keeps every feedback message the parts write and prints it on the console.</summary>
    public class FeedbackService : StandInDlc, IFeedbackService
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

        public IFeedbackContext CreateFeedbackContext(string name) => new Context { Name = name };

        public IList<string> Messages => s_Messages;

        /// <summary>A message to show (its id under the title), kept like a logged one.</summary>
        public IMessageCell CreateMessageCell(string serviceId, string messageId, object title, MessageCellParameters parameters)
        {
            Add(messageId, DisplayStrategy.Dialog, parameters?.Parameters);
            return new MessageCell(messageId, null);
        }

        /// <summary>A logged message; a dialog is answered with Answer (Ok unless a run sets another).</summary>
        private class MessageCell : IMessageCell
        {
            public MessageCell(string messageId, IMessageCell parent)
            {
                TextString = messageId;
                Parent = parent;
            }

            public IMessageCell Parent { get; }

            public Siemens.Automation.CommonServices.ConfirmationResult ConfirmationResult => Answer;

            public dynamic TextString { get; set; }

            public dynamic FeedbackMessageClass { get; set; }

            public int ErrorCount { get; set; }

        int IMessageCell.ErrorCount { get { return ErrorCount; } set { ErrorCount = value; } }
        }

        public class Context : IFeedbackContext
        {
            public IMessageCell Log(string resourceBaseName, string messageId, DisplayStrategy displayStrategy, MessageCellParameters parameters)
            {
                return Log(resourceBaseName, messageId, displayStrategy, parameters, (IMessageCell)null);
            }

            public IMessageCell Log(string resourceBaseName, string messageId, DisplayStrategy displayStrategy)
            {
                return Log(resourceBaseName, messageId, displayStrategy, (MessageCellParameters)null);
            }

            public IMessageCell Log(string resourceBaseName, string messageId, DisplayStrategy displayStrategy, MessageCellParameters parameters, object helpContext = null, IMessageCell parentCell = null)
            {
                return Log(resourceBaseName, messageId, displayStrategy, parameters, parentCell);
            }

            public IMessageCell Log(string resourceBaseName, string messageId, DisplayStrategy displayStrategy, MessageCellParameters parameters, IMessageCell parentMessageCell)
            {
                if (ShallAddToMessageList)
                {
                    Add(messageId, displayStrategy, parameters?.Parameters.Where(p => !(p is FrameApplication.IMessageCellUIControl)));
                }
                Show(messageId, parameters);
                return new MessageCell(messageId, parentMessageCell);
            }

            public void Dispose() { }

            private readonly Dictionary<MessageClass, bool> m_DisplayMessageBox = new Dictionary<MessageClass, bool>();

            public string Name { get; set; }

            public bool SilentMode { get; set; }

            public MultiLanguageString TitleMultiLanguageString { get; set; }

            public bool ShallAddToMessageList { get; private set; } = true;

            public void SetTitle(string titleId, Type resourceType, object[] parameters)
            {
                TitleMultiLanguageString = titleId == null ? null : new MultiLanguageString(titleId, resourceType, parameters ?? new object[0]);
            }

            public void SetTitle(string titleId, Type resourceType) => SetTitle(titleId, resourceType, null);

            public void InitActiveMessageList() { }

            public void SetShallAddToMessageList(bool shallAdd) => ShallAddToMessageList = shallAdd;

            public bool GetShallDisplayMessageBox(MessageClass messageClass) => m_DisplayMessageBox.TryGetValue(messageClass, out bool shall) && shall;

            public void SetShallDisplayMessageBox(MessageClass messageClass, bool shallDisplay) => m_DisplayMessageBox[messageClass] = shallDisplay;
        }

        /// <summary>What the stand-in's user does on a message's own control before answering (nothing unless a run sets it).</summary>
        public static Action<System.Windows.Forms.Control> User { get; set; }

        /// <summary>A message that brings its own control (a message cell's UI) is shown in a window with that control, where the user acts on it.</summary>
        private static void Show(string messageId, MessageCellParameters parameters)
        {
            foreach (FrameApplication.IMessageCellUIControl cell in (parameters?.Parameters ?? new object[0]).OfType<FrameApplication.IMessageCellUIControl>())
            {
                System.Windows.Forms.Control control = cell.Control;
                using (var window = new System.Windows.Forms.Form { Text = messageId, Width = 400, Height = 150 })
                {
                    window.Controls.Add(control);
                    window.Show();
                    System.Windows.Forms.Application.DoEvents();
                    User?.Invoke(control);
                    System.Windows.Forms.Application.DoEvents();
                }
            }
        }

        /// <summary>The answer the stand-in's user gives to a question; Ok unless a run sets another.</summary>
        public static Siemens.Automation.CommonServices.ConfirmationResult Answer { get; set; } = Siemens.Automation.CommonServices.ConfirmationResult.Ok;

        /// <summary>The answers under the names the parts read them by, as values of the host's ConfirmationResult.</summary>
        public static class ConfirmationResult
        {
            public const Siemens.Automation.CommonServices.ConfirmationResult Respond = Siemens.Automation.CommonServices.ConfirmationResult.Respond;
            public const Siemens.Automation.CommonServices.ConfirmationResult Yes = Siemens.Automation.CommonServices.ConfirmationResult.Yes;
            public const Siemens.Automation.CommonServices.ConfirmationResult No = Siemens.Automation.CommonServices.ConfirmationResult.No;
            public const Siemens.Automation.CommonServices.ConfirmationResult B001_No = Siemens.Automation.CommonServices.ConfirmationResult.No;
            public const Siemens.Automation.CommonServices.ConfirmationResult Cancel = Siemens.Automation.CommonServices.ConfirmationResult.Cancel;
        }
    }
}
