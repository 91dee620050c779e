/*
 * Supplies a message cell control with two options for a feedback message box. Each read of the
 * DLC's Control builds a new OptionButtonPanel wired to RadioButtonNotifier, and ReturnValue
 * reports the option chosen last. The selection is a static field, so all instances share it, and
 * each new DLC instance resets it to Button1.
 */
using System.Windows.Forms;
using Siemens.Automation.Basics;
using Siemens.Automation.FrameApplication;
using DlcBase = Siemens.Welrator.HwConfiguration.Basics.Basics.DlcBase;

namespace Siemens.Welrator.OpcUa.UserInterface.CustomerMessageBox
{
    internal class FeedbackMessageCustomControl : IMessageCellUIControl
    {
        public void Dispose()
        {
        }

        public Control Control { get; }

        public void SetData(object data)
        {
        }
    }

    internal class FeedbackMessageCustomControlDlc : DlcBase, Automation.FrameApplication.IMessageCellUIControl, Automation.CommonServices.IMessageCellUIDlc, Automation.CommonServices.IMessageCellUI
    {
        public override IDlc Clone(IWorkingContext workingContext)
        {
            return null;
        }
        public void Dispose()
        {
        }

        public Control Control
        {
            get
            {
                return new OptionButtonPanel(RadioButtonNotifier);
            }
        }

        public void SetData(object data)
        {
        }

        public object DataContainer { get { return null; } }

        public string ServiceId  { get { return m_DlcId; }}

        /// <summary>
        /// Reads the shared static selection, which holds either "Button1" or "Button2".
        /// </summary>
        public string ReturnValue { get { return m_Selection; } }
        private static string m_Selection;

        private const string m_DlcId = "Siemens.Welrator.OpcUa.UserInterface.CustomerMessageBox.FeedbackMessageCustomControlDlc";
        public FeedbackMessageCustomControlDlc()
        {
            m_Selection = "Button1";
        }
        /// <summary>
        /// If both flags are true, Button2 wins because it is tested second. If both are false, the
        /// previous selection stays.
        /// </summary>
        private void RadioButtonNotifier(bool button1Clicked, bool button2Clicked)
        {
            if (button1Clicked) { m_Selection = "Button1"; }

            if (button2Clicked) { m_Selection = "Button2"; }
        }
    }

}
