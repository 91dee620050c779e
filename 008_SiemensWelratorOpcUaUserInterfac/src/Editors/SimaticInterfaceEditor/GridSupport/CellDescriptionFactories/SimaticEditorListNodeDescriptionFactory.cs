/*
 * Builds the cell description (painter, editor and restriction) for every cell of a list-node
 * grid. CreateCellDescription stores the cell's property adapter in a field and then chooses a
 * layout by column name; the adapter is attached to that same cell's ObjectAttribute. The
 * BrowseName cell of an ordinary row gets an icon painter and is read-only. Every other cell,
 * including the BrowseName cell of a proxy row, gets a plain string painter. CreateCellEditor
 * supplies the editor for both kinds of cell and returns null when no rule matches.
 */
namespace Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.GridSupport.CellDescriptionFactories
{
	using System;
	using Siemens.Automation.Basics.Browsing;
	using Siemens.Automation.CommonServices.GenericBrowser.Extensions;
	using Siemens.Automation.FrameApplication.BrowsableGridSupport.ViewData;
	using Siemens.Automation.UI.Controls.Grid;
	using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.GridSupport.CellDescriptionFactories;
	using Siemens.Welrator.OpcUa.UserInterface.Editors.ServerInterfaceEditor.BrowsableGrid.DataModel;
	using Siemens.Welrator.OpcUa.UserInterface.Editors.ServerInterfaceEditor.BrowsableGrid.GridSupport.Editors;
	using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
	using Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.DataModel;
	using Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.GridSupport.Painters;

	internal class SimaticEditorListNodeDescriptionFactory : ICellDescriptionFactory
	{
		/// <summary>
		/// Written on every CreateCellDescription call and read back in
		/// CreateStandardRowDescription, so it only holds the adapter of the cell currently being
		/// built.
		/// </summary>
		private Siemens.Automation.Basics.DataBinding.IPropertyAdapter? m_Adapter;

		public bool IsResponsible( IViewData viewData, string columnIdentifier, IBrowsable rowIdentifier )
		{
			// Because this is always true, cells in unknown columns also reach this factory and
			// fall through to the string-painter branch.
			return true;
		}

		public CellDescription CreateCellDescription( IViewData viewData, string columnIdentifier, IBrowsable rowIdentifier )
		{
			// Must run before CreateStandardRowDescription, which copies m_Adapter into the new
			// ObjectAttribute.
			m_Adapter = rowIdentifier.PropertyAdapter( columnIdentifier );
			return CreateStandardRowDescription( rowIdentifier, columnIdentifier );
		}

		private CellDescription CreateStandardRowDescription( IBrowsable rowIdent, string columnIdent )
		{
			ObjectAttribute objectAttribute = new( rowIdent, columnIdent ) { PropertyAdapter = m_Adapter };
			CellDescription description;
			// The name column gets the icon painter and is read-only, except on the add-new row.
			if( columnIdent == "BrowseName" && !IsRowProxy( rowIdent, columnIdent ) )
			{
				description = new CellDescription( objectAttribute )
				{
					CellPainter = new SimaticInterfaceListNodeCellPainter( rowIdent, new IconProvider() ),
					CellEditor = CreateCellEditor( rowIdent, columnIdent ),
					CellRestriction = CellRestrictions.ReadOnly
				};
			}
			else
			{
				description = CreateStringCellPainterDescription( rowIdent, columnIdent, objectAttribute );
			}

			return description;
		}

		/// <summary>
		/// Returns a string editor only for rows of type OpcUaSimaticGridRow whose data node
		/// matches one of the column rules below; any other row or column gets null.
		/// </summary>
		private static CellEditor? CreateCellEditor( IBrowsable rowIdent, string columnIdent )
		{
			OpcUaSimaticGridRow? simaticRow = rowIdent as OpcUaSimaticGridRow;
			UaDataServerNode? serverNode = simaticRow?.DataNode as UaDataServerNode;
			if( serverNode is not null )
			{
				bool dataTypeInvalid = columnIdent == "DataBlockDataType" && !string.IsNullOrEmpty( serverNode.LocalData );
				bool localDataInvalid = columnIdent == "LocalData" && !string.IsNullOrEmpty( serverNode.LocalData );
				bool typeInvalid = columnIdent == "Type" && !serverNode.HasValidDataType;
				// && binds tighter than ||, so this reads NodeId || BrowseName || (NodeName &&
				// IsMissingReference): a "BrowseName" cell of any server node gives true, and a
				// "NodeName" cell gives true only when IsMissingReference is set.
				bool nodeIdInvalid = columnIdent == "NodeId" || columnIdent == "BrowseName" ||
									   columnIdent == "NodeName" && serverNode.IsMissingReference;
				if( dataTypeInvalid || localDataInvalid || typeInvalid || nodeIdInvalid )
				{
					return new OpcUaStringCellEditor();
				}
			}

			// An argument node is checked only on the Type column, and only when its data type is
			// not valid.
			UaDataArgumentNode? argumentNode = simaticRow?.DataNode as UaDataArgumentNode;
			if( argumentNode is not null && columnIdent == "Type" && !argumentNode.HasValidDataType )
			{
				return new OpcUaStringCellEditor();
			}

			return null;
		}

		private static CellDescription CreateStringCellPainterDescription( IBrowsable rowIdent, string columnIdent, ObjectAttribute objectAttribute )
		{
			if( IsRowProxy( rowIdent, columnIdent ) )
			{
				return new CellDescription( objectAttribute )
				{
					CellPainter = new StringCellPainter(),
					CellEditor = CreateCellEditor( rowIdent, columnIdent )
				};
			}
			// No CellRestriction is set here, unlike the read-only BrowseName branch.
			return new CellDescription( objectAttribute )
			{
				CellPainter = new StringCellPainter(),
				CellEditor = CreateCellEditor( rowIdent, columnIdent )
			};
		}

		/// <summary>
		/// Combines the row type with the column: a proxy row answers true only for its BrowseName
		/// cell, so its other columns take the ordinary path.
		/// </summary>
		private static bool IsRowProxy( IBrowsable rowIdent, string columnIdent ) => RowIdentifier.IsRowProxy( rowIdent ) && columnIdent == "BrowseName";
	}
}
