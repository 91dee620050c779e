/*
 * Checks whether the current view and selected list handlers allow an action, and picks the
 * notification and payload for it. IsDataValid first rejects views without a usable view type,
 * then, only in the tree view, requires exactly one readable, writable or method row. The static
 * helpers share one rule: more than one handler, or one handler with an empty CoreObjectId, means
 * the reader/writer list; otherwise the tree.
 */
using System.Collections;
using System.Collections.Generic;
using Siemens.Automation.Basics;
using Siemens.Automation.FrameApplication;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.UserInterface.BrowsableGrid;
using Siemens.Welrator.OpcUa.UserInterface.Observer;
using Siemens.Welrator.OpcUa.UserInterface.Views;
using Siemens.Welrator.OpcUa.BusinessLogic;

namespace Siemens.Welrator.OpcUa.UserInterface.Services
{
	internal class DataValidationService
	{
		private readonly IView m_View;

		public DataValidationService(IView view)
		{
			m_View = view;
		}

		public bool IsValidView()
		{
			// A view that does not implement IViewType is rejected.
			if (!(m_View is IViewType viewType))
			{
				return false;
			}

			switch (viewType.GetViewType)
			{
				// Interface, All and None views are rejected; every other view type passes.
				case ViewType.Interface:
				case ViewType.All:
				case ViewType.None:
					return false;
			}

			return true;
		}

		public bool IsDataValid(IReadOnlyList<IInterfaceListHandler> data)
		{
			if (!IsValidView()) return false;
			if (!IsValidRowInTreeView(data)) return false;

			return true;
		}

		public static ViewType EvaluateViewType(IReadOnlyList<IInterfaceListHandler> data)
		{
			var viewType = ViewType.Tree;

			// Example: two handlers give ReaderWriter; one handler with an empty CoreObjectId
			// gives ReaderWriter; one with an id gives Tree. The list must not be empty, because
			// data[0] is read when the count is not above one.
			if (data.Count > 1)
			{
				viewType = ViewType.ReaderWriter;
			}
			else if (string.IsNullOrEmpty(data[0].CoreObjectId))
			{
				viewType = ViewType.ReaderWriter;
			}

			return viewType;
		}

		public static NotificationType EvaluateNotficationType(IReadOnlyList<IInterfaceListHandler> data)
		{
			var notificationType = NotificationType.TreeNodeDeleted;
			// Uses the same rule as EvaluateViewType, so the view type and the notification stay
			// paired.
			if (data.Count > 1)
			{
				notificationType = NotificationType.ListNodeDeleted;
			}
			else if (string.IsNullOrEmpty(data[0].CoreObjectId))
			{
				notificationType = NotificationType.ListNodeDeleted;
			}

			return notificationType;
		}

		public static object EvaluateDataPackage(NotificationType notificationType, IReadOnlyList<IInterfaceListHandler> data,
			IList commandObjects)
		{
			// A list deletion wraps the handlers and command objects under the keys "ListHandler"
			// and "CommandObjects". A tree deletion passes the handlers themselves, and any other
			// type yields null.
			if (notificationType == NotificationType.ListNodeDeleted)
			{
				return new Dictionary<string, object>
				{
					{"ListHandler", data},
					{"CommandObjects", commandObjects}
				};
			}
			if (notificationType == NotificationType.TreeNodeDeleted)
			{
				return data;
			}

			return null;
		}

		private bool IsTreeView()
		{
			if (!(m_View is IViewType viewType))
			{
				return false;
			}

			if (viewType.GetViewType == ViewType.Tree)
			{
				return true;
			}

			return false;
		}

		private static bool IsValidRow(IReadOnlyList<IInterfaceListHandler> data)
		{
			if (data == null || data.Count != 1)
			{
				return false;
			}

			var isWritable = data[0] is IWriteList;
			var isReadable = data[0] is IReadList;
			var isExecutable = data[0] is IMethodList;

			// A row passes if it implements any of the three list interfaces.
			if (isWritable || isReadable || isExecutable)
			{
				return true;
			}

			return false;
		}

		private bool IsValidRowInTreeView(IReadOnlyList<IInterfaceListHandler> data)
		{
			if (!IsTreeView())
			{
				// Views other than the tree view skip the row check.
				return true;
			}

			return IsValidRow(data);
		}
	}
}
