/*
 * Runs the export of a server interface file from the UI. ExportServerInterfaceFile asks for a
 * target file with a save dialog, builds a business-layer export command from the incoming
 * command's objects plus the chosen name and path, and executes it through the injected command
 * helper. The outcome is logged through a FeedbackDisplayer and also shown to the user: an info
 * message with a link to the export folder on success, or an error message box on path problems or
 * an IOException result. Only a successful export hands the business-layer result back to the
 * caller.
 */
using System;
using System.IO;
using Siemens.Welrator.OpcUa.BusinessLogic;
using Siemens.Welrator.OpcUa.BusinessLogic.Feedback;
using System.Windows.Forms;
using Siemens.Welrator.OpcUa.Resources;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.UI.Controls;
using MessageBox = Siemens.Automation.UI.Controls.MessageBox;
using MessageBoxButtons = Siemens.Automation.UI.Controls.MessageBoxButtons;
using MessageBoxIcon = Siemens.Automation.UI.Controls.MessageBoxIcon;

namespace Siemens.Welrator.OpcUa.UserInterface.Services
{
    internal class ExportServerInterfaceService
    {
        #region Private Properties

        /// <summary>
        /// Used to build the FeedbackDisplayer instances for logging and for the success message.
        /// </summary>
        readonly IWorkingContext m_WorkingContext;
        /// <summary>
        /// Creates and executes the business-layer export command.
        /// </summary>
        readonly ICommandHelper m_BlCommandHelper;

        #endregion

        #region Construction and destruction

        public ExportServerInterfaceService(IWorkingContext workingContext, ICommandHelper commandHelper)
        {
            m_WorkingContext = workingContext;
            m_BlCommandHelper = commandHelper;
        }

        #endregion
        #region Public functions

        /// <summary>
        /// Returns the business-layer result only when the export succeeded; a cancelled dialog, a
        /// caught path error or a failed result all yield a new EFailed result.
        /// </summary>
        public CommandResult ExportServerInterfaceFile(ICommand command)
        {
            // Only the first command object is checked; anything there that is not an ICoreObject,
            // including null, throws before any dialog opens.
            if (!(command.CommandObjects[0] is ICoreObject))
            {
                throw new ArgumentNullException("coreObject");
            }

            if (m_BlCommandHelper == null)
            {
                throw new ArgumentNullException();
            }

            // AddExtension with DefaultExt makes the dialog append .xml when the user types a name
            // without an extension.
            SaveFileDialog fileDialog = new SaveFileDialog
            {
                Title = new MultiLanguageString("Title_SaveAsFileDialog", typeof(Siemens.Welrator.OpcUa.Resources.Commands)).ToString(),
                AddExtension = true,
                DefaultExt = ".xml",
                Filter = "xml interface file|*.xml|All files|*.*"
            };

            FeedbackDisplayer displayer = new FeedbackDisplayer(m_WorkingContext, null);

            // Cancelling the dialog skips everything below and ends in the Failed result.
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    ICommand exportCommand = m_BlCommandHelper.CreateCommand("Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.ExportServerInterfaceFile");
                    exportCommand.CommandObjects = command.CommandObjects;
                    // The name argument drops folder and extension, so a chosen Plant.xml gives
                    // Plant, while the path argument keeps the full file name.
                    exportCommand.Arguments.Add("XMLFileName", Path.GetFileNameWithoutExtension(fileDialog.FileName));
                    exportCommand.Arguments.Add("XMLFilePath", fileDialog.FileName);

                    // A PathTooLongException or ArgumentException raised anywhere in this block,
                    // including by Execute, lands in the catches below.
                    CommandResult result = m_BlCommandHelper.Execute(exportCommand).CommandResult;

                    // Only an Ok result is a successful export.
                    if (result.ReturnCode == CommandReturnCodes.Ok)
                    {
                        displayer?.LogMessage("ServerInterfaceExportSuccess", null);
                        // Success is both logged and shown as an info message that links to the
                        // export folder.
                        ShowMessageBoxExportSucceeded(fileDialog);
                        return result;
                    }

                    // A failed result whose value is not an IOException shows no message at all and
                    // falls through to the EFailed return.
                    if (result.ReturnValue is IOException)
                    {
                        MessageCellParameters sp =
                            new MessageCellParameters(null, fileDialog.FileName);

                        displayer?.LogMessage("ServerInterfaceExportFailed", sp);
                        ShowMessageBoxExportFailed();
                    }
                }
                catch (PathTooLongException)
                {
                    // PathTooLongException is caught before ArgumentException; each logs its own
                    // message code and both show the same error box.
                    displayer?.LogMessage("FilePathIsTooLong", null);
                    ShowMessageBoxExportFailed();
                }
                catch (ArgumentException)
                {
                    displayer?.LogMessage("InvalidFilePath", null);
                    ShowMessageBoxExportFailed();
                }
            }
            return new CommandResult(CommandReturnCodes.Failed);
        }

        #endregion

        /// <summary>
        /// Builds a link label whose text is the LinkExportFolder resource and whose target is the
        /// folder of the chosen file, and passes it as the custom part of the
        /// ServerInterfaceExportSuccess info message.
        /// </summary>
        private void ShowMessageBoxExportSucceeded(SaveFileDialog fileDialog)
        {
            IMessageCellUILinkLabelDataContainer dataContainer =
                new MessageCellUILinkLabelDataContainer(new MultiLanguageString("LinkExportFolder", typeof(Feedback)),
                    Path.GetDirectoryName(fileDialog.FileName));
            MessageCellUILinkLabel uiLinkLabel = new MessageCellUILinkLabel(dataContainer);
            MessageCellParameters messageParameters =
                new MessageCellParameters(null, string.Empty, false, uiLinkLabel);

            FeedbackDisplayer displayer = new FeedbackDisplayer(m_WorkingContext, null);
            displayer.DisplayInfoMessage(FeedbackMessageCodes.ServerInterfaceExportSuccess, messageParameters);
        }

        /// <summary>
        /// Every failure path shows this same localized caption and text with an OK button and an
        /// error icon.
        /// </summary>
        private static void ShowMessageBoxExportFailed()
        {
            MultiLanguageString caption =
                new MultiLanguageString("ServerInterfaceExportFailedCaption", typeof(Feedback));

            MultiLanguageString text =
                new MultiLanguageString("ServerInterfaceExportFailedCoreText", typeof(Feedback));

            MessageBox.Show(text.ToString(), null, caption.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
