/*
 * Paints a name cell with an icon to the left of its text. The constructor first hides the icon
 * area, then leaves it hidden for proxy rows, empty rows and rows without a data node. Otherwise
 * it looks up an image and shows the area. The lookup is a chain in which the first match wins:
 * the browsable type's own icon, then checks on the node's interface type, then checks on node
 * flags through RowIdentifier. If nothing matches, the result is null.
 */
namespace Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.GridSupport.Painters
{
	using Siemens.Automation.Basics;
	using Siemens.Automation.Basics.Browsing;
	using Siemens.Automation.FrameApplication.BrowsableGridSupport.ViewData;
	using Siemens.Automation.UI.Controls.Grid;
	using static Siemens.Welrator.OpcUa.Resources.BusinessLogic;
	using static Siemens.Welrator.OpcUa.Resources.MainEditor;
	using static Siemens.Welrator.OpcUa.Resources.ServerEditor;
	using ServerEditor = Siemens.Welrator.OpcUa.Resources.ServerEditor;
	using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.GridSupport.CellDescriptionFactories;
	using Siemens.Welrator.OpcUa.BusinessLogic;
	using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
	using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;

	internal class SimaticInterfaceListNodeCellPainter : IndentationIconStringCellPainter
	{
		public SimaticInterfaceListNodeCellPainter( IBrowsable rowIdent, IIndentationIconProvider indentationIconProvider ) : base( indentationIconProvider )
		{
			// Set before the early returns, so any row that returns early draws no icon area.
			this.ShowLeftArea = false;
			if( RowIdentifier.IsRowProxy( rowIdent ) ) return;

			if( RowIdentifier.IsRowEmpty( rowIdent ) ) return;

			if( RowIdentifier.IsUaDataNodeEmpty( rowIdent ) ) return;

			this.LeftSideImage = GetImage( rowIdent );
			// The area is shown even if GetImage returned null.
			this.ShowLeftArea = true;
		}

		/// <summary>
		/// The fallback chain runs only when GetBrowsableType or its GetIcon yields null.
		/// </summary>
		private static ImageResource? GetImage( IBrowsable rowIdent ) => rowIdent.GetBrowsableType()?.GetIcon() ?? GetImageFromServerListNodeImage( rowIdent );

		private static ImageResource? GetImageFromResource( IBrowsable rowIdent )
		{
			// The server-type editor node is tested first. Object, struct, array and variable rows
			// all share the same tag icon.
			if( RowIdentifier.IsSimaticEditorNode( rowIdent, WelratorInterfaceNodeTypes.Server ) ) return new ImageResource( ICO_PE_OPC_UA_ServerInterface2 );
			if( RowIdentifier.IsObject( rowIdent ) ) return new ImageResource( ServerEditor.ICO_PE_Tag );
			if( RowIdentifier.IsStruct( rowIdent ) ) return new ImageResource( ServerEditor.ICO_PE_Tag );
			if( RowIdentifier.IsArray( rowIdent ) ) return new ImageResource( ServerEditor.ICO_PE_Tag );
			if( RowIdentifier.IsVariable( rowIdent ) ) return new ImageResource( ServerEditor.ICO_PE_Tag );
			return null;
		}

		private static ImageResource? GetImageFromServerListNodeImage( IBrowsable rowIdent )
		{
			// Order decides overlaps: a node implementing both IReadListFolder and IReadList gets
			// the folder icon, because that test comes first.
			if( RowIdentifier.IsNodeTypeof<ICreationNode>( rowIdent ) ) return new ImageResource( ICO_PE_CreateNewItem );
			if( RowIdentifier.IsNodeTypeof<IDataAccessNode>( rowIdent ) ) return new ImageResource( ICO_PE_OPC_UA_DataAccess );
			if( RowIdentifier.IsNodeTypeof<IReadListFolder>( rowIdent ) ) return new ImageResource( ICO_PE_OPC_UA_ReadListFolder );
			if( RowIdentifier.IsNodeTypeof<IWriteListFolder>( rowIdent ) ) return new ImageResource( ICO_PE_OPC_UA_WriteListFolder );
			if( RowIdentifier.IsNodeTypeof<IMethodListFolder>( rowIdent ) ) return new ImageResource( ICO_PE_OPC_UA_MethodListFolder );
			if( RowIdentifier.IsNodeTypeof<IReadList>( rowIdent ) ) return new ImageResource( ICO_PE_OPC_UA_ReadList );
			if( RowIdentifier.IsNodeTypeof<IWriteList>( rowIdent ) ) return new ImageResource( ICO_PE_OPC_UA_WriteList );
			if( RowIdentifier.IsNodeTypeof<IMethodList>( rowIdent ) ) return new ImageResource( ICO_PE_OPC_UA_MethodList );
			if( RowIdentifier.IsObject( rowIdent ) ) return new ImageResource( ICO_PE_ProgramBlockClassInstance );
			if( RowIdentifier.IsArgument( rowIdent ) ) return new ImageResource( ServerEditor.ICO_PE_ScriptingPpProperty );
			// Reached only when none of the interface, object or argument checks matched.
			return GetImageFromResource( rowIdent );
		}
	}
}
