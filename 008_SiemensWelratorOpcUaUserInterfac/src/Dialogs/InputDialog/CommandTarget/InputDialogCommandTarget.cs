/*
 * Exposes one command to the frame's command routing. Every ICommandTarget call is forwarded to a
 * CommandTargetAggregator that holds a single SometimesEnabled entry for
 * "InputDialog.EnableBodyCell". Executing that command only reports it as enabled. Updating its UI
 * turns the command on, hides the frame's toolbar containers and enables the node-name cell
 * editor. The view and editor passed to the constructor are kept for those UI updates.
 */
using System;
using System.Linq;
using static Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.CommandTarget;
using Siemens.Automation.Basics;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.CommonServices;
using Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling;
using System.Windows.Forms;

namespace Siemens.Welrator.OpcUa.UserInterface.Dialogs.InputDialog.CommandTarget
{
    internal class InputDialogCommandTarget : ICommandTarget, IDisposable
    {
        #region methods
        // ReSharper disable once MemberCanBeMadeStatic.Local
        private CommandResult EnableBodyCell (ICommand command)
        {
            var result = new CommandResult(CommandReturnCodes.Enabled);
            if (command == null)
            {
                return result;
            }

            command.CommandResult = result;
            return result;
        }

        // ReSharper disable once UnusedParameter.Local
        private bool EnableBodyCellUi (ICommand command, ICommandUIUpdate updateUi)
        {
            updateUi.Enabled = true;
            HideToolbarContainer();
            m_NodeNameCellEditor?.Enable();
            return true;
        }

        /// <summary>
        /// Searches only the direct children of the view frame's control, not nested ones, and
        /// hides each child whose runtime type's full name equals s_ToolbarContainer. Because the
        /// match is on the name string, subclasses of that type stay visible. A missing view, frame
        /// or control ends the method without any change.
        /// </summary>
        private void HideToolbarContainer ()
        {
            var controlCollection = m_View?.ViewFrame?.FrameControl?.Controls;
            if (controlCollection == null)
            {
                return;
            }

            var toolbarList = controlCollection.OfType<Control>()
                .Select(control => new {control, type = control.GetType()})
                .Select(a => new { a, fullName = a.type.FullName})
                .Where(a => a.fullName == s_ToolbarContainer)
                .Select(a => a.a.control);

            foreach (var item in toolbarList)
            {
                item.Visible = false;
            }
        }

        #region ICommandTarget Members
        public bool IsResponsible (ICommand command) => m_Handler.IsResponsible(command);

        public bool UpdateCommandUI (ICommand command, ICommandUIUpdate updateUi)
        {
            return m_Handler.UpdateCommandUI(command, updateUi);
        }

        public CommandResult Execute (ICommand command)
        {
            return m_Handler.Execute(command);
        }


        public TargetUndoBehavior GetUndoBehavior (ICommand command)
        {
            return m_Handler.GetUndoBehavior(command);
        }

        public string CreateMacro (ICommand command)
        {
            return m_Handler.CreateMacro(command);
        }

        public void GetDescription (
            ICommand command,
            out MultiLanguageString simpleDescription,
            out MultiLanguageString detailedDescription,
            out MultiLanguageString tooltipText)
        {
            m_Handler.GetDescription(
                command, out simpleDescription, out detailedDescription, out tooltipText);
        }
        #endregion

        #endregion

        #region Construction and Destruction
        public InputDialogCommandTarget(IView view, INodeNameCellEditor cellEditor)
        {
            m_View = view;
            m_NodeNameCellEditor = cellEditor;
            m_Handler = new CommandTargetAggregator
            {
                new SometimesEnabled("InputDialog.EnableBodyCell", EnableBodyCell, EnableBodyCellUi, null, null)
            };
        }

        public void Dispose()
        {}
        #endregion

        private readonly CommandTargetAggregator m_Handler;
        private readonly IView m_View;
        private readonly INodeNameCellEditor m_NodeNameCellEditor;
        private const string s_ToolbarContainer = "Siemens.Automation.FrameApplication.Toolbar.ToolbarContainer";
    }
}
