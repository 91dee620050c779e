using System.Xml.Serialization;
using JetBrains.Annotations;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.Commands;
using Siemens.Automation.Basics.Extensions;
using Siemens.Automation.Basics.UndoRedo;
using Siemens.Automation.Basics.UndoRedo.Actions;
using Siemens.Automation.CommonServices;
using Siemens.Automation.CommonServices.ClipboardService;
using Siemens.Automation.FrameApplication;
using Siemens.Welrator.OpcUa.BusinessLogic.Feedback;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using static Siemens.Welrator.OpcUa.UserInterface.Commands;
using Siemens.Welrator.OpcUa.UserInterface.Dialogs;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.DataModel.OpcCommonGrid;
using Siemens.Welrator.OpcUa.UserInterface.GridFactory;
using Siemens.Welrator.OpcUa.UserInterface.Observer;
using Siemens.Welrator.OpcUa.UserInterface.Views;
using IDialogFrame = Siemens.Welrator.HwConfiguration.Connections.Block.Facade.IDialogFrame;

namespace Siemens.Welrator.OpcUa.UserInterface.Services
{
	/// <summary>
	/// Opens the input dialog for renaming a list row, but only for rows that have a parent node
	/// and are not arguments.
	/// </summary>
	internal class RenameAttributeService
	{
		/// <summary>
		/// Feedback displayer service.
		/// </summary>
		protected readonly IFeedbackDisplayerService m_FeedbackDisplayerService;
		private readonly IView m_View;
		private const string s_ViewId = "Siemens.Welrator.OpcUaClientInterface.UserInterface.Dialogs.InputDialog";

		/// <summary>
		/// Ctor:
		/// This constructor can help to get access to all relevant contextual information (like the working context, or model property interfaces).
		/// </summary>
		/// <param name="view">OPC UA tree view instance whose row is renamed. Must be derived from <see cref="IView"/>.</param>
		public RenameAttributeService(IView view)
		{
			m_View = view;
			m_FeedbackDisplayerService = view.GetService(typeof(IFeedbackDisplayerService)) as IFeedbackDisplayerService;
		}
		/// <summary>
		/// If the current node has a parent a new instance of inputdialog will be created
		/// </summary>
		public CommandResult RenameAttribute(ICommand command)
		{
			// Create the execution result structure we will return to the framework
			var executionResult = new CommandResult(CommandReturnCodes.Failed);
			// Dialog UI for renaming is only available for nodes with a parent
			if (!EvaluateIfNodeHasAParent(command))
			{
				m_FeedbackDisplayerService?.ShowFeedback(FeedbackMessageCodes.ModuleAttributesCanNotBeRenamed);
				return executionResult;
			}

			// The dialog is created through the view manager with the command and view as
			// arguments, so the dialog itself carries out the rename.
			var viewManager = (m_View?.GetService(typeof(IWorkingContext)) as IWorkingContext)?.DlcManager.Load("Siemens.Automation.FrameApplication.ViewManager") as IViewManager;
			var frame = viewManager?.CreateFrameGroup()?.Show(s_ViewId, new object[] { command, m_View }) as IViewFrame;
			var dialogFrame = frame?.GetService<IDialogFrame>();
			// If no dialog frame can be created nothing is shown and no feedback is given.
			if (dialogFrame == null)
			{
				return executionResult;
			}
			// Show Dialog
			dialogFrame.Show();
			// The result is stored on the command as well, since the dialog runs after this method
			// returns.
			command.CommandResult = executionResult;
			return executionResult;
		}

		/// <summary>
		/// Returns true if the node has no parent.
		/// </summary>
		public static bool HasParent(ICommand command)
		{
			return !EvaluateIfNodeHasAParent(command);
		}

		/// <summary>
		/// Checks if node has a parent.
		/// </summary>
		/// <param name="command">The OPC UA command, which is received from the callback method on context menu click.</param>
		/// <returns>True if node has a parent. False if node has a no parent.</returns>
		private static bool EvaluateIfNodeHasAParent(ICommand command)
		{
			// Check return value if command object is null
			if (command?.CommandObjects == null)
			{
				return false;
			}

			// Check return value if command object are empty
			if (command.CommandObjects.Count == 0)
			{
				return false;
			}

			// Get datanode from first object in command object, should be enough, becuase we dont allow multiselect
			var row = command.CommandObjects[0] as OpcUaCommonGridRow;
			var opcUaListDataNode = row?.DataNode as ListDataNode;
			if (opcUaListDataNode == null)
			{
				return false;
			}
			// Output, input and plain arguments are never renamable, whatever their parent.
			if (opcUaListDataNode.IsOutputArgument)
			{
				// If it is an output argument, disable entry in context menu.
				return false;
			}
			if (opcUaListDataNode.IsInputArgument)
			{
				// If it is an input argument, disable entry in context menu.
				return false;
			}
			if (opcUaListDataNode.IsArgument)
			{
				// If it is an argument, disable entry in context menu.
				return false;
			}
			// A node counts as having a parent only when its parent id is non-empty.
			return !string.IsNullOrEmpty(opcUaListDataNode.ParentNodeId);
		}
	}
}
