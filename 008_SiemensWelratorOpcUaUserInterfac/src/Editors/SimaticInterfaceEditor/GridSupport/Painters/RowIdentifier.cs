/*
 * Static predicates that classify a grid row by the data node behind it. Each predicate casts the
 * row to OpcUaSimaticGridRow or CommonGridRow and reads DataNode, sometimes narrowed to UaDataNode
 * or UaDataSimaticNode. It then returns a flag from that node. A failed cast or a null node yields
 * false instead of throwing, so callers can pass any IBrowsable. The two editor-node checks
 * compare the node's runtime type name against a stored string instead of testing the type.
 */
namespace Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.GridSupport.Painters
{
	using System;
	using Siemens.Automation.Basics.Browsing;
	using Siemens.Welrator.OpcUa.BusinessLogic;
	using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
	using Siemens.Welrator.OpcUa.UserInterface.Editors.Common.BrowsableGrid.DataModel.Row;
	using Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.DataModel;

	internal static class RowIdentifier
	{
		/// <summary>
		/// Compared with the runtime type's FullName, so only that exact type matches; a derived
		/// type has a different FullName and gives false.
		/// </summary>
		private static string s_SimaticEditorNode = "Siemens.Welrator.OpcUa.BusinessLogic.Nodes.UaDataWelratorEditorNode";
		/// <summary>
		/// A non-OpcUaSimaticGridRow row or a null DataNode makes the pattern test false.
		/// </summary>
		public static bool IsNodeTypeof<T>( IBrowsable rowIdent ) where T : class =>
			( rowIdent as OpcUaSimaticGridRow )?.DataNode is T ? true : false;

		/// <summary>
		/// Reads through CommonGridRow instead of OpcUaSimaticGridRow, and treats a null DataNode
		/// as false.
		/// </summary>
		public static bool IsFolder( IBrowsable rowIdent ) => ( rowIdent as CommonGridRow )?.DataNode?.IsFolder ?? false;

		public static bool IsArgument( IBrowsable rowIdent ) => ( ( rowIdent as OpcUaSimaticGridRow )?.DataNode as UaDataNode )?.IsArgument ?? false;

		public static bool IsOutputArgument( IBrowsable rowIdent ) => ( ( rowIdent as OpcUaSimaticGridRow )?.DataNode as UaDataNode )?.IsOutputArgument ?? false;

		public static bool IsInputArgument( IBrowsable rowIdent ) => ( ( rowIdent as OpcUaSimaticGridRow )?.DataNode as UaDataNode )?.IsInputArgument ?? false;

		public static bool IsInputOrOutputArgumentFolder( IBrowsable rowIdent )
		{
			// True when the node is either an input or an output argument; a null node gives
			// false.
			IDataNode dataNode = ( rowIdent as CommonGridRow )?.DataNode;
			return dataNode is not null && ( dataNode.IsInputArgument || dataNode.IsOutputArgument );
		}

		public static bool IsMethod( IBrowsable rowIdent ) => ( ( rowIdent as OpcUaSimaticGridRow )?.DataNode as UaDataNode )?.IsMethod ?? false;

		/// <summary>
		/// These flags exist only on UaDataSimaticNode, so other node types answer false.
		/// </summary>
		public static bool IsTagConstant( IBrowsable rowIdent ) => ( ( rowIdent as OpcUaSimaticGridRow )?.DataNode as UaDataSimaticNode )?.IsTagConstant ?? false;

		public static bool IsTagTable( IBrowsable rowIdent ) => ( ( rowIdent as OpcUaSimaticGridRow )?.DataNode as UaDataSimaticNode )?.IsTagTable ?? false;

		public static bool IsTag( IBrowsable rowIdent ) => ( ( rowIdent as OpcUaSimaticGridRow )?.DataNode as UaDataSimaticNode )?.IsTag ?? false;

		public static bool IsVariable( IBrowsable rowIdent ) => ( ( rowIdent as OpcUaSimaticGridRow )?.DataNode as UaDataNode )?.IsVariable ?? false;

		public static bool IsProperty( IBrowsable rowIdent )
		{
			IDataNode? currentRowSimaticDataNode = ( rowIdent as OpcUaSimaticGridRow )?.DataNode;
			return currentRowSimaticDataNode is not null && currentRowSimaticDataNode.IsProperty;
		}

		public static bool IsArray( IBrowsable rowIdent ) => ( ( rowIdent as OpcUaSimaticGridRow )?.DataNode as UaDataSimaticNode )?.IsArray ?? false;

		public static bool IsStruct( IBrowsable rowIdent ) => ( ( rowIdent as OpcUaSimaticGridRow )?.DataNode as UaDataSimaticNode )?.IsStruct ?? false;

		public static bool IsObject( IBrowsable rowIdent )
		{
			IDataNode? currentRowSimaticDataNode = ( rowIdent as OpcUaSimaticGridRow )?.DataNode;
			return currentRowSimaticDataNode is not null
					? currentRowSimaticDataNode.IsObject
					: false;
		}

		/// <summary>
		/// Both conditions must hold: the row's NodeType equals nodeType, and the node's runtime
		/// type name equals s_SimaticEditorNode.
		/// </summary>
		public static bool IsSimaticEditorNode( IBrowsable rowIdent, WelratorInterfaceNodeTypes nodeType )
		{
			OpcUaSimaticGridRow? currentRow = rowIdent as OpcUaSimaticGridRow;
			IDataNode? currentRowSimaticDataNode = currentRow?.DataNode;
			if( currentRowSimaticDataNode is null ) return false;
			string? currentRowSimaticDataNodeType = currentRowSimaticDataNode.GetType().FullName;
			bool isEditorNode = currentRowSimaticDataNodeType is not null && currentRowSimaticDataNodeType.Equals( s_SimaticEditorNode );
			// currentRow cannot be null here, because a null row would already have produced a
			// null DataNode and returned above.
			return currentRow!.NodeType == nodeType && isEditorNode;
		}

		/// <summary>
		/// True when the row's data node is an editor node, whatever its node type.
		/// </summary>
		public static bool IsSimaticEditorNode( IBrowsable rowIdent ) => ( rowIdent as OpcUaSimaticGridRow )?.DataNode?.GetType().FullName == s_SimaticEditorNode;

		/// <summary>
		/// Reads the row's own IsEmptyRow flag, not its data node; rows that are not CommonGridRow
		/// give false.
		/// </summary>
		public static bool IsRowEmpty( IBrowsable rowIdent ) => ( rowIdent as CommonGridRow )?.IsEmptyRow ?? false;

		public static bool IsRowProxy( IBrowsable browsable ) => browsable is OpcUaSimaticGridRowProxy;

		/// <summary>
		/// Differs from IsRowEmpty: true only for a CommonGridRow whose DataNode is null, and false
		/// for any other row type.
		/// </summary>
		public static bool IsUaDataNodeEmpty( IBrowsable rowIdent ) => rowIdent is CommonGridRow commonGridRow && commonGridRow.DataNode is null;

	}
}
