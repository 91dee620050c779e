/*
 * Opens the server configuration editor and navigates within it. ShowFrame builds undo parameters,
 * creates an editor frame group and shows each view id in it. It remembers the first view's frame
 * per configuration object and registers object events, a caption, a close handler and undo
 * support. GoToListImpl activates that frame and selects the grid row whose NodeId equals the
 * command's ErrorNode argument. It then selects and focuses the row again through
 * RowSelectorService. Navigation reads views from m_Frames, so it finds a view only after
 * ShowFrame has shown a frame under that view id; GoToDuplicateList only reports Ok.
 */
using System;
using System.Collections.Generic;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.Extensions;
using Siemens.Automation.CommonServices;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.Controller;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ServerInterfaceEditor.BrowsableGrid.DataModel;
using Siemens.Welrator.OpcUa.UserInterface.Proxy;
using Siemens.Welrator.OpcUa.UserInterface.Services;
using Siemens.Welrator.OpcUa.BusinessLogic;

namespace Siemens.Welrator.OpcUa.UserInterface.ViewManagement.EditorManager
{
    internal class ServerEditorDisplayerProxy : CommonEditorDisplayerProxy, IEditorDisplayerProxy
    {
        /// <summary>
        /// Holds only the viewId given to the constructor; when EditorDisplayerProxy passes
        /// OpcUaServerEditorView, it matches s_ServerEditorView, which GetView looks up.
        /// </summary>
        readonly string[] m_ViewNames;
        IViewManager m_ViewManager;
        private IWorkingContext WorkingContext { get; }
        private const string s_ServerEditorView = "OpcUaServerEditorView";

        /// <summary>
        /// The frame last recorded by ShowFrame; it is null before that, and GoToListImpl then
        /// skips activation.
        /// </summary>
        private IFrame m_TargetFrame;

        public ServerEditorDisplayerProxy(IWorkingContext workingContext, string viewId, Action<string> frameClosed)
        : base(frameClosed)
        {
            WorkingContext = workingContext;
            m_ViewNames = new[]
            {
                viewId
            };
            // Resolves m_ViewManager here so ShowFrame can create editor frame groups.
            InitServices();
        }

        void IEditorDisplayerProxy.ShowFrame(ICommand command)
        {
            ShowFrame(command);
        }

        CommandResult IEditorDisplayerProxy.GoToList(ICommand command)
        {
            return GoToListImpl(command);
        }

        CommandResult IEditorDisplayerProxy.GoToDuplicateList(ICommand command)
        {
            var commandResult = new CommandResult(CommandReturnCodes.Ok);
            return command.CommandResult = commandResult;
        }

        /// <summary>
        /// Activate editor frame and navigate to the error node
        /// </summary>
        internal CommandResult GoToListImpl(ICommand command)
        {
            var configObject = command.CommandObjects[0] as ICoreObject;
            // ErrorNode gives the node id to select; an empty value skips SelectNode below.
            var selectedNode = command.Arguments["ErrorNode"].ToString();
            m_TargetFrame?.Activate(true);
            GoToList(configObject, selectedNode);
            if (!string.IsNullOrEmpty(selectedNode))
                SelectNode(selectedNode);
            var result = new CommandResult(CommandReturnCodes.Ok);
            command.CommandResult = result;
            return result;
        }

        protected void ShowFrame(ICommand command)
        {
            bool showFrames;
            // When the out flag comes back true, the method returns without showing any frame.
            var undoParams = CreateUndoParameters(command, out showFrames);
            if (showFrames)
            {
                return;
            }
            var dataContainer = (ICoreObject)command.CommandObjects[0];
            if (dataContainer == null) return;
            ShowFrame(dataContainer, undoParams);
        }

        // Moved logic to proxy in order to share code with WelratorEditorDisplayer
        protected void ShowFrame(ICoreObject dataContainer, RegisterUndoSupportParams undoParams)
        {
            m_FrameGroup?.GetFrames<IFrame>();
            // An object that already has an open frame only gets it activated; no new frame group
            // is created.
            if (m_OpenViewFrames.ContainsKey(dataContainer))
            {
                m_OpenViewFrames[dataContainer].Activate(true);
                return;
            }
            var editorFrameGroup = m_ViewManager.CreateEditorFrameGroup();
            if (editorFrameGroup == null) return;

            // Stored before any view is shown, so it is set even when the steps below return
            // early.
            m_FrameGroup = editorFrameGroup;
            try
            {
                var configurationObjectId = dataContainer.Id.ToString();
                editorFrameGroup.BeginInit();
                var parameters = new Dictionary<string, object>
                {
                    {"ConfigurationObjectId", configurationObjectId},
                    {"ISelectionAspects", new SelectionAspectsProvider(dataContainer)},
                    {"IViewRegistrationService", new ViewRegistrationService()}
                };
                // Frames from an earlier group are dropped, since Add below would throw on a view
                // name that is already present.
                if (m_Frames.Count > 0)
                {
                    m_Frames.Clear();
                }
                foreach (var viewName in m_ViewNames)
                {
                    m_Frames.Add(viewName, editorFrameGroup.Show(viewName, parameters));
                }

                if (m_ViewNames.Length != 0
                    && !m_Frames.ContainsKey(m_ViewNames[0]))
                {
                    return;
                }
                // A null frame from Show leaves the object unrecorded in m_OpenViewFrames, so the
                // next ShowFrame for it builds a new group.
                var frame = m_Frames[m_ViewNames[0]];
                if (frame == null) return;
                m_OpenViewFrames[dataContainer] = frame;
                m_TargetFrame = frame;

                frame.Activate(true);
                RegisterForObjectEvents(dataContainer);
                /// if frame closed remove dataContainer from m_OpenViewFrames to indicate that 
                /// next time this editor is called to show new frames
                frame.Closed += (sender, args) => { FrameClosed(dataContainer); };
                UpdateCaption(dataContainer, frame);
                editorFrameGroup.RegisterUndoSupport(undoParams);
            }
            finally
            {
                // EndInit runs whenever the try block is left, including the early returns above.
                editorFrameGroup.EndInit();
            }
        }

        /// <summary>
        /// Navigate to selected list
        /// </summary>
        private void GoToList(ICoreObject selectedList, string selectedNode)
        {
            if (selectedList == null) return;
            var view = GetView(s_ServerEditorView);
            var interfaceEnumGrid = view.GetService<IGrid>();
            var viewData = interfaceEnumGrid.Body.GridData;
            var expectedNodeId = selectedNode;
            OpcUaCommonServerGridRow nodeIdRowToSelect = null;
            // Expand all Object nodes by default
            interfaceEnumGrid.Body.GridData.ExpandAllRows();
            var rowCount = viewData.GetRowCount();
            // Stops at the first row whose NodeId property equals selectedNode; rows that are not
            // OpcUaCommonServerGridRow are skipped.
            for (var i = 0; i < rowCount; i++)
            {
                var row = viewData.RowFromIndex(i) as OpcUaCommonServerGridRow;
                if (row != null && row.DataNode.GetPropertyValue("NodeId") == expectedNodeId)
                {
                    nodeIdRowToSelect = row;
                    break;
                }
            }
            // Only a null selectedNode skips selection; when no row matched, nodeIdRowToSelect
            // stays null and is still passed to SetSelectionForView.
            if (selectedNode == null) return;
            RowSelectorService.SetSelectionForView(view, nodeIdRowToSelect);
        }

        /// <summary>
        /// Selects the node to show the attributes.
        /// </summary>
        private void SelectNode(string selectedNode)
        {
            var view = GetView(s_ServerEditorView);
            // The row is looked up through RowSelectorService rather than by the NodeId scan in
            // GoToList; when none is found, selection and focus are left as they are.
            var row = RowSelectorService.FindRowToSelect(view, selectedNode);
            if (row == null) return;
            RowSelectorService.SetSelectionForView(view, row);
            var grid = (view?.GetService(typeof(IGrid)) as IGrid);
            // The null-conditional chain leaves focus unchanged when the view, grid, body or
            // control is missing.
            grid?.Body?.BaseControl?.Focus();
        }

        private IView GetView(string id)
        {
            // Returns null when no frame was shown under this id or when the stored frame is null.
            if (m_Frames.Count <= 0 || !m_Frames.ContainsKey(id)) return null;
            var frame = m_Frames[id];
            if (frame == null) return null;
            return frame.GetService<IView>();
        }

        private void InitServices()
        {
            m_ViewManager = WorkingContext.GetDlc<IViewManager>(
                "Siemens.Automation.FrameApplication.ViewManager");
        }
    }
}
