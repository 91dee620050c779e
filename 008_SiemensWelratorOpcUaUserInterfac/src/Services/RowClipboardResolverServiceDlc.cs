using System;
using System.Xml;
using JetBrains.Annotations;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.CommonServices.ClipboardService;
using Siemens.Automation.FrameApplication;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.Services.NodeServices;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.DataModel.OpcCommonGrid;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.View;

namespace Siemens.Welrator.OpcUa.UserInterface.Services
{
	/// <summary>
	/// This class resolves the clipboard input of type <see cref="OpcUaCommonGridRow"/> into a new instance. This allows to reuse this
	/// object in the current or another working context.
	/// </summary>
	[UsedImplicitly]
	internal class RowClipboardResolverServiceDlc : DlcBase, IObjectResolver
	{
		/// <summary>
		/// Returns the dlc identifier string.
		/// </summary>
		public static string DlcId { get { return typeof(RowClipboardResolverServiceDlc).FullName; } }

		/// <summary>
		/// Gets the parent which should own the created rows.
		/// </summary>
		/// <returns>Parent which should own the created rows.</returns>
		private IBrowsable GetRowsParent()
		{
			// Pasted rows are parented to the browsable of the read-write view loaded in the
			// current working context, whatever view they came from.
			var view = WorkingContext?.DlcManager?.Load(ViewDlcs.ReadWriteMethod) as IView;
			return view?.GetService(typeof(IBrowsable)) as IBrowsable;
		}

		private static class ClipboardTypes
		{
			public static string OpcUaCommonGridRow { get { return typeof(OpcUaCommonGridRow).FullName; } }
		}

		private static class ViewDlcs
		{
			public static string ReadWriteMethod { get { return typeof(OpcUaReadWriterView).FullName; } }
		}

		/// <summary>
		/// Builds a row from its XML description with a fresh list data node and the clipboard
		/// renderer.
		/// </summary>
		private object ResolveOpcUaGridRow(IWorkingContext workingContext, XmlReader objectDescription)
		{
			var importedNode = ListDataNodeReader.Read(objectDescription);
			var parent = GetRowsParent();
			return new OpcUaCommonGridRow(importedNode, parent, new ClientClipboardRenderer());
		}

		/// <summary>
		/// Does not resolve clipboard input given as an object description.
		/// </summary>
		/// <param name="workingContext">The Working Context.</param>
		/// <param name="objectDescription">Object description.</param>
		/// <param name="clipboardType"></param>
		/// <returns>Always null.</returns>
		public object ResolveObject(IWorkingContext workingContext, XmlReader objectDescription, IClipboardTypeDescriptor clipboardType)
		{
			return null;
		}

		/// <summary>
		/// Copies the object on top of the clipboard with a new dataNode
		/// </summary>
		/// <param name="workingContext">The Working Context.</param>
		/// <param name="sourceObject">The object to be resolved.</param>
		/// <param name="clipboardType"></param>
		/// <returns>Object to be copied to the clipboard.</returns>
		public object ResolveObject(IWorkingContext workingContext, IClipboardFormattable sourceObject, IClipboardTypeDescriptor clipboardType)
		{
			OpcUaCommonGridRow opcUaCommonGridRow = sourceObject as OpcUaCommonGridRow;

			// Anything other than a grid row resolves to null.
			if (opcUaCommonGridRow == null)
			{
				return null;
			}

			// The clone gets a new list data node converted from the source's node and keeps the
			// source's parent, so it does not share the node with the original row.
			var rowClone = new OpcUaCommonGridRow(NodeFactory.ConvertToListDataNode(opcUaCommonGridRow.DataNode as UaDataNode), opcUaCommonGridRow.Parent, new ClientClipboardRenderer());

			return rowClone;
		}

	}
}
