/*
 * Handles the editor commands for configuration objects: PostAttach binds four command names to
 * private handlers in a CommandTargetAggregator, and every ICommandTarget member forwards to that
 * aggregator. Each handler calls ShowFrame, which keeps one EditorDisplayerProxy per core-object
 * id in m_Displayer, creates it on first use and shows the object's editor through it. The inner
 * editor proxy taken from that entry then carries out list navigation. When a frame closes, the
 * FrameClosed callback drops the id, so the next command for that object builds a new proxy.
 */
using System.Collections.Generic;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;
using Siemens.Automation.FrameApplication.PropertyEditor;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.OpcUa.BusinessLogic;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling;
using static Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.CommandTarget;
using Siemens.Welrator.OpcUa.UserInterface.Proxy;
using Siemens.Welrator.OpcUa.UserInterface.PropertyViewControl.View;

namespace Siemens.Welrator.OpcUa.UserInterface.ViewManagement.EditorManager
{
    internal class EditorDisplayer : DlcBase, ICommandTarget
    {
        /// <summary>
        /// Null until PostAttach runs; the ICommandTarget members below dereference it, so they
        /// rely on PostAttach having run first.
        /// </summary>
        CommandTargetAggregator m_Handler;
        /// <summary>
        /// Keyed by the ToString of the first command object's Id; an entry lives until FrameClosed
        /// removes its key.
        /// </summary>
        private readonly Dictionary<string, IEditorDisplayerProxy> m_Displayer = new Dictionary<string, IEditorDisplayerProxy>();

        protected EditorDisplayer(string viewId)
        {
        }

        protected override void PostAttach()
        {
            m_Handler = new CommandTargetAggregator(
                new AlwaysEnabled("Application.EditObject", EditObject),
                new AlwaysEnabled("OpcUa.ShowClientProperties", ShowProperties),
                new AlwaysEnabled("OpcUaClientEditor.GoToList", GoToList),
                new AlwaysEnabled("OpcUaClientEditor.GoToDuplicateList", GoToDuplicateList)
            );

            base.PostAttach();
        }

        private CommandResult EditObject(ICommand command)
        {
            // The result is Ok in both branches, but it is stored in command.CommandResult only
            // when the first command object is an ICoreObject and a frame was shown.
            var result = new CommandResult(CommandReturnCodes.Ok);

            if (!ShowFrame(command, out _))
            {
                return result;
            }

            return command.CommandResult = result;
        }

        private CommandResult ShowProperties(ICommand command)
        {
            var result = new CommandResult(CommandReturnCodes.Ok);

            // The frame is shown first, whatever the outcome, before the properties command is
            // built and executed.
            ShowFrame(command, out _);

            var processor = (ICommandProcessor)WorkingContext.DlcManager.Load("Siemens.Automation.CommonServices.CommandProcessor", false);
            var c = processor.CreateCommand("Application.ShowProperties", command.CommandObjects);

            // The PropertyId argument gets a control_ prefix, so an argument value of Abc asks the
            // property view under ControlMap.TabId to select control_Abc.
            var userSelectedProperty = $"control_{command.Arguments["PropertyId"]}";
            var info = PropertyViewInfoFactory.CreateShowPropertyViewInfo(ControlMap.TabId, new OpcUaSelectionInfo(userSelectedProperty));

            PropertyViewInfoFactory.AddInfoToCommand(c, info);

            processor.Execute(c);

            return command.CommandResult = result;
        }

        private CommandResult GoToList(ICommand command)
        {
            var result = new CommandResult(CommandReturnCodes.Ok);
            // The proxy's own result is discarded; this handler always returns Ok and leaves
            // command.CommandResult unset.
            ShowFrame(command, out var displayerProxy);
            displayerProxy?.GoToList(command);

            return result;
        }

        private CommandResult GoToDuplicateList(ICommand command)
        {
            ShowFrame(command, out var displayerProxy);
            // ShowFrame may create no proxy, for example when the first object is not an
            // ICoreObject.
            return displayerProxy?.GoToDuplicateList(command) ?? new CommandResult(CommandReturnCodes.Ok);
        }

        public bool IsResponsible(ICommand command)
        {
            return m_Handler.IsResponsible(command);
        }

        public bool UpdateCommandUI(ICommand command, ICommandUIUpdate updateUi)
        {
            return m_Handler.UpdateCommandUI(command, updateUi);
        }

        public CommandResult Execute(ICommand command)
        {
            return m_Handler.Execute(command);
        }

        public TargetUndoBehavior GetUndoBehavior(ICommand command)
        {
            return m_Handler.GetUndoBehavior(command);
        }

        public string CreateMacro(ICommand command)
        {
            return m_Handler.CreateMacro(command);
        }

        public void GetDescription(ICommand command, out MultiLanguageString simpleDescription,
            out MultiLanguageString detailedDescription, out MultiLanguageString tooltipText)
        {
            m_Handler.GetDescription(
                command,
                out simpleDescription,
                out detailedDescription,
                out tooltipText
            );
        }

        /// <summary>
        /// Handed to each EditorDisplayerProxy as its close callback; an id that has no entry is
        /// ignored.
        /// </summary>
        private void FrameClosed(string id)
        {
            if (!m_Displayer.ContainsKey(id)) return;
            m_Displayer.Remove(id);
        }

        private bool ShowFrame(ICommand command, out IEditorDisplayerProxy displayerProxy)
        {
            displayerProxy = null;
            var ownerObject = command.CommandObjects[0] as ICoreObject;
            if (ownerObject == null) return false;

            var id = ownerObject.Id.ToString();
            // Reusing the entry keeps a single proxy per object, so repeated commands for the same
            // object reach the same editor proxy.
            if (m_Displayer.ContainsKey(id))
            {
                m_Displayer[id].ShowFrame(command);
            }
            else
            {
                m_Displayer[id] = new EditorDisplayerProxy(WorkingContext, FrameClosed);
                m_Displayer[id].ShowFrame(command);
            }

            // GetService yields the inner client, server or Welrator proxy that ShowFrame set up,
            // which GoToList and GoToDuplicateList then use.
            displayerProxy = m_Displayer[id].GetService<IEditorDisplayerProxy>();
            return true;
        }
    }
}
