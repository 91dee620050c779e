/*
 * Handles the toggle monitoring command for one editor. UpdateCommandUI shows the command as
 * checked while the editor's MonitorService is monitoring, enabled when CanTryMonitor is true, and
 * always visible. Execute switches monitoring to the opposite state. The service is read through
 * the editor on each call, and the handler on the editor's Closed event removes itself once that
 * event fires.
 */
using System;
using Siemens.Automation.CommonServices;
using Siemens.Automation.CommonServices.ReleaseManagement;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Tech.TmBase.Common;
using Siemens.Welrator.Tech.TmBase.Utilities;
using MultiLanguageString = Siemens.Automation.Basics.MultiLanguageString;


namespace Siemens.Welrator.Tech.TmBase.Editor
{
    internal class EditorBackgroundLogic : IServiceProvider, ICommandTarget
    {
        #region private

        private readonly Editor m_Editor;

        #endregion

        #region ctor, dtor

        /// <summary>
        /// Subscribes to Closed so the subscription can be removed again when the editor closes.
        /// </summary>
        public EditorBackgroundLogic(Editor editor)
        {
            m_Editor = editor;
            editor.Closed += EditorOnClosed;
        }

        #endregion

        #region props, methods, events

        private MonitorService MonitorService
        {
            get { return m_Editor.MonitorService; }
        }

        private void EditorOnClosed(object sender, EventArgs eventArgs)
        {
            m_Editor.Closed -= EditorOnClosed;
        }

        #endregion

        public bool IsResponsible(ICommand command)
        {
            if (command == null)
            {
                throw new ArgumentNullException("command");
            }
            // Only this exact command ID is handled; a null command throws ArgumentNullException.
            return command.CommandID == "Siemens.Welrator.Tech.TmBase.ToggleMonitoring";
        }

        /// <summary>
        /// Always returns true; the command argument is not used.
        /// </summary>
        public bool UpdateCommandUI(ICommand command, ICommandUIUpdate updateUi)
        {
            if (updateUi == null)
            {
                throw new ArgumentNullException("updateUi");
            }
            updateUi.Checked = MonitorService.IsMonitoring;
            updateUi.Enabled = MonitorService.CanTryMonitor; 
            updateUi.Visible = true;
            return true;
        }        

        /// <summary>
        /// Stops monitoring if it is running, otherwise starts it, and reports Successful in both
        /// cases.
        /// </summary>
        public CommandResult Execute(ICommand command)
        {
            if (command == null)
            {
                throw new ArgumentNullException("command");
            }
            if (MonitorService.IsMonitoring)
            {
                MonitorService.StopMonitoring();
            }
            else
            {
                MonitorService.StartMonitoring();
            }

            return new CommandResult(CommandReturnCodes.Successful);
        }

        public TargetUndoBehavior GetUndoBehavior(ICommand command)
        {
            return TargetUndoBehavior.IgnoreUndoRedo;
        }

        public string CreateMacro(ICommand command)
        {
            return string.Empty;
        }

        public void GetDescription(ICommand command, out MultiLanguageString simpleDescription, out MultiLanguageString detailedDescription, out MultiLanguageString tooltipText)
        {
            simpleDescription = detailedDescription = tooltipText = (MultiLanguageString)"";
        }

        public object GetService(Type serviceType)
        {
            // Returns this object only when asked for ICommandTarget, and null for any other type.
            return serviceType != typeof(ICommandTarget) ? null : this;
        }
    }
}
