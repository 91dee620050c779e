/*
 * Opens and navigates the OPC UA editor views for a selected configuration object. ShowFrame picks
 * a set of view names from the object's subtype and feature flags. ShowSimaticFrame then either
 * reactivates the frame already open for that object, or creates a frame group, shows each view
 * with shared properties, and stores the first view's frame for the object. GoToListImpl handles
 * error navigation: it maps the subtype to one view, then finds and selects the grid row for the
 * error node. The inherited per-object frame map and view-name map connect the two paths.
 */
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.Features;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.Controller;
using Siemens.Welrator.OpcUa.UserInterface.Services;
using Siemens.Welrator.OpcUa.UserInterface.Proxy;
using Siemens.Welrator.OpcUa.BusinessLogic;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using System.Collections.Generic;
using System;
using Siemens.Automation.Basics.Goto;

namespace Siemens.Welrator.OpcUa.UserInterface.ViewManagement.EditorManager
{
	class SimaticEditorDisplayerProxy : CommonEditorDisplayerProxy, IEditorDisplayerProxy
	{
		/// <summary>
		/// Built from the view id passed to the constructor; for example, viewId "X" gives "X_1"
		/// and "X_2".
		/// </summary>
		private readonly string[] m_SimaticViewNames;
		private readonly string[] m_SimaticReferenceView;
		private readonly string[] m_SimaticCompanionSpecView;

		private IViewManager m_ViewManager;
		private IWorkingContext WorkingContext { get; }
		private IFrame m_TargetFrame;

		private IOpcUaFeatureService m_OpcUaFeatureService;

		/// <summary>
		/// SelectNode always searches this view, whichever view GoToListImpl picked.
		/// </summary>
		private const string s_SimaticEditorView = "OpcUaWelratorEditorView_1";
		private const string s_CompanionEditorView = "OpcUaSimaticCompanionSpecEditorView_1";
		private const string s_ReferenceEditorView = "OpcUaSimaticReferenceEditorView_1";

		public SimaticEditorDisplayerProxy(IWorkingContext workingContext, string viewId, Action<string> frameClosed) : base(frameClosed)
		{
			WorkingContext = workingContext;
			m_SimaticViewNames = [viewId + "_1", viewId + "_2"];
			m_SimaticReferenceView = [s_ReferenceEditorView];
			m_SimaticCompanionSpecView = [s_CompanionEditorView, "OpcUaSimaticCompanionSpecEditorView_2"];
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

		/// <summary>
		/// Reports success without navigating anywhere.
		/// </summary>
		CommandResult IEditorDisplayerProxy.GoToDuplicateList(ICommand command)
		{
			var commandResult = new CommandResult(CommandReturnCodes.Ok);
			return command.CommandResult = commandResult;
		}

		/// <summary>
		/// Unknown subtypes give null, which makes GoToListImpl return before navigating. A server
		/// configuration gets the companion editor only when the companion UI flag is on and
		/// editing is supported for that object; otherwise it gets the reference editor.
		/// </summary>
		private string GetAssociatedViewName(string subType, ICoreObject selectedList)
		{
			return subType switch
			{
				"OpcUa.ServerConfiguration" => FeatureSet.Current.IsEnabled("OpcUa-Companion-Specification-Interfaces-UI") && EditingEnabled(selectedList) ? s_CompanionEditorView : s_ReferenceEditorView,
				"OpcUa.WelratorInterface" => s_SimaticEditorView,
				"OpcUa.ReferenceNamespace" => s_ReferenceEditorView,
				_ => null,
			};
		}

		private bool EditingEnabled(ICoreObject selectedList)
		{
			var serverConfiguration = selectedList?.GetTarget();
			return m_OpcUaFeatureService.IsFeatureSupported(serverConfiguration, BusinessLogic.OpcUaFeatures.Feature.EditingEnabled);
		}

		internal CommandResult GoToListImpl(ICommand command)
		{
			var commandResult = new CommandResult(CommandReturnCodes.Ok);
			// Expects the list as the first command object. A null ErrorNode argument value throws
			// here.
			var selectedList = command.CommandObjects[0] as ICoreObject;
			var selectedNode = command.Arguments["ErrorNode"].ToString();
			// Brings the most recently opened frame forward; nothing happens if no frame has been
			// opened yet.
			m_TargetFrame?.Activate(true);

			var subType = selectedList?.GetSubType();
			var viewName = GetAssociatedViewName(subType, selectedList);

			if(string.IsNullOrEmpty(viewName))
			{
				return commandResult;
			}

			GoToList(selectedList, selectedNode, viewName);

			// The node is looked up a second time through the row selector in the interface editor
			// view, which is then selected and focused.
			if (!string.IsNullOrEmpty(selectedNode))
			{
				SelectNode(selectedNode);
			}

			return command.CommandResult = commandResult;
		}

		#region Abstract functionality shadowing 

		protected void ShowFrame(ICommand command)
		{
			// When CreateUndoParameters reports fromUndo, nothing is opened.
			var undoParams = CreateUndoParameters(command, out var fromUndo);
			if (fromUndo) return;

			var dataContainer = (ICoreObject)command.CommandObjects[0];
			var subType = dataContainer?.GetSubType();

			// A null first command object or an empty subtype opens nothing.
			if (string.IsNullOrEmpty(subType)) return;

			if (subType.Equals("OpcUa.ServerConfiguration"))
			{
				if (FeatureSet.Current.IsEnabled("OpcUa-Companion-Specification-Interfaces-UI") && EditingEnabled(dataContainer))
				{
					ShowSimaticFrame(dataContainer, undoParams, "OpcUa.ServerConfiguration", m_SimaticCompanionSpecView);
				}
				else
				{
					ShowSimaticFrame(dataContainer, undoParams, "OpcUa.ServerConfiguration", m_SimaticReferenceView);
				}				
			}
			else if (subType.Equals("OpcUa.ReferenceNamespace"))
			{
				ShowSimaticFrame(dataContainer, undoParams, "OpcUa.ReferenceNamespace", m_SimaticReferenceView);
			}
			else if (subType.Equals("OpcUa.WelratorInterface") && FeatureSet.Current.IsEnabled("OpcUa-WELRATOR-Interfaces-UI"))
			{
				ShowSimaticFrame(dataContainer, undoParams, "OpcUa.WelratorInterface", m_SimaticViewNames);
			}
		}

		protected void ShowSimaticFrame(ICoreObject dataContainer, RegisterUndoSupportParams undoParams, string subType, string[] viewNames)
		{
			m_FrameGroup?.GetFrames<IFrame>();

			// A repeated request for the same object reactivates its existing frame instead of
			// opening a duplicate.
			if (m_OpenViewFrames.ContainsKey(dataContainer))
			{
				m_OpenViewFrames[dataContainer].Activate(true);
				return;
			}

			var editorFrameGroup = m_ViewManager.CreateEditorFrameGroup();
			if (editorFrameGroup is null) return;

			m_FrameGroup = editorFrameGroup;

			try
			{ 
				var configObjectId = dataContainer.Id.ToString();
				editorFrameGroup.BeginInit();

				var props = new Dictionary<string, object>
				{
					{"ConfigurationObjectId", configObjectId},
					{"ISelectionAspects", new SelectionAspectsProvider(dataContainer)},
					{"IViewRegistrationService", new ViewRegistrationService()},
					{"ServerInterfaceType", subType}
				};

				// m_Frames holds only the views of the latest frame group, and GetView looks views
				// up here by name.
				if (m_Frames.Count > 0) m_Frames.Clear();

				foreach (var viewName in viewNames)
				{
					m_Frames.Add(viewName, editorFrameGroup.Show(viewName, props));
				}

				var countOfViewNames = viewNames.Length;
				if (countOfViewNames != 0 && !m_Frames.ContainsKey(viewNames[0])) return;

				// The first view's frame stands for the whole group: it is stored for the object,
				// becomes the target frame for GoToListImpl and carries the close handler.
				var frame = m_Frames[viewNames[0]];
				if (frame is null) return;
				m_OpenViewFrames[dataContainer] = frame;

				m_TargetFrame = frame;
				frame.Activate(true);

				RegisterForObjectEvents(dataContainer);

				// Hands the object to the base class's FrameClosed when this frame closes.
				frame.Closed += delegate
				{
					FrameClosed(dataContainer);
				};

				UpdateCaption(dataContainer, frame);

				editorFrameGroup.RegisterUndoSupport(undoParams);
			}
			finally
			{
				// Runs on early returns and exceptions too, pairing the BeginInit above.
				editorFrameGroup.EndInit();
			}
		}

		private void GoToList(ICoreObject selectedList, string selectedNode, string viewName)
		{
			if (selectedList is null) return;

			var view = GetView(viewName);
			var grid = view?.GetService<Automation.UI.Controls.Grid.IGrid>();
			var gridData = grid?.Body?.GridData;
			if (gridData is null) return;

			string selName = selectedNode;
			Siemens.Welrator.OpcUa.UserInterface.Editors.Common.BrowsableGrid.DataModel.Row.CommonGridRow selectedRow = null;

			// Expands all rows first, so rows under collapsed parents can be reached by index.
			grid.Body.GridData.ExpandAllRows();

			var count = gridData.GetRowCount();
			for (var i = 0; i < count; i++)
			{
				var gridRow = gridData.RowFromIndex(i) as Siemens.Welrator.OpcUa.UserInterface.Editors.Common.BrowsableGrid.DataModel.Row.CommonGridRow;
				if (gridRow is not null
					&& gridRow.DataNode.GetPropertyValue("NodeId") == selName)
				{
					selectedRow = gridRow;
					break;
				}
			}

			if (selectedNode == null) return;

			//Set the selection
			RowSelectorService.SetSelectionForView(view, selectedRow);
		}

		private void SelectNode(string selectedNode)
		{
			var view = GetView(s_SimaticEditorView);
			var nodeToSelect = RowSelectorService.FindRowToSelect(view, selectedNode);

			if (nodeToSelect is null) return;

			RowSelectorService.SetSelectionForView(view, nodeToSelect);
			var viewGrid = view?.GetService<Automation.UI.Controls.Grid.IGrid>() as Automation.UI.Controls.Grid.IGrid;
			viewGrid?.Body?.BaseControl?.Focus();
		}

		private IView GetView(string id)
		{
			// Returns null when the view was not shown in the current frame group.
			if (m_Frames.Count <= 0 || !m_Frames.ContainsKey(id)) return null;

			var frame = m_Frames[id];
			return frame?.GetService<IView>();
		}

		#endregion //Abstract functionality shadowing 

		private void InitServices()
		{
			// Called from the constructor. ShowSimaticFrame needs the view manager, and the
			// server-configuration checks need the feature service.
			m_ViewManager = WorkingContext.GetDlc<IViewManager>("Siemens.Automation.FrameApplication.ViewManager");

			m_OpcUaFeatureService = new OpcUaFeatureService(WorkingContext);
		}
	}
}
