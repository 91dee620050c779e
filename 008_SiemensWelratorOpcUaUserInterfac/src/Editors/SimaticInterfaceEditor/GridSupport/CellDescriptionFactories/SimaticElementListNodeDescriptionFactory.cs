/*
 * Builds the cell descriptions for an element list grid, in which every cell it returns is marked
 * read-only. CreateCellDescription stores the cell's property adapter in a field, and
 * CreateStandardRowDescription attaches it while choosing by column name. LocalData gets an icon
 * painter, Accessible gets a check-box painter, and every other column gets a string painter. Each
 * branch asks CreateCellEditor for its editor. That method applies the same column rules as the
 * list-node factory, but it matches rows of type OpcUaCommonServerGridRow.
 */
namespace Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.GridSupport.CellDescriptionFactories
{
	using System;
	using Siemens.Automation.Basics.Browsing;
	using Siemens.Automation.CommonServices.GenericBrowser.Extensions;
	using Siemens.Automation.FrameApplication.BrowsableGridSupport.ViewData;
	using Siemens.Automation.UI.Controls.Grid;
	using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
	using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.GridSupport.CellDescriptionFactories;
	using Siemens.Welrator.OpcUa.UserInterface.Editors.ServerInterfaceEditor.BrowsableGrid.DataModel;
	using Siemens.Welrator.OpcUa.UserInterface.Editors.ServerInterfaceEditor.BrowsableGrid.GridSupport.Editors;
	using Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.GridSupport.Painters;

	internal class SimaticElementListNodeDescriptionFactory : ICellDescriptionFactory
	{
		/// <summary>
		/// Overwritten on each CreateCellDescription call; it holds only the current cell's
		/// adapter.
		/// </summary>
		private Siemens.Automation.Basics.DataBinding.IPropertyAdapter? m_Adapter;

		/// <summary>
		/// Claims every cell, so unknown columns end up in the read-only string-painter branch.
		/// </summary>
		public bool IsResponsible( IViewData viewData, string columnIdentifier, IBrowsable rowIdentifier ) => true;

		public CellDescription CreateCellDescription( IViewData viewData, string columnIdentifier, IBrowsable rowIdentifier )
		{
			// Has to come before CreateStandardRowDescription, which reads m_Adapter.
			m_Adapter = rowIdentifier.PropertyAdapter( columnIdentifier );
			return CreateStandardRowDescription( rowIdentifier, columnIdentifier );
		}

		private CellDescription CreateStandardRowDescription( IBrowsable rowIdent, string columnIdent )
		{
			ObjectAttribute objectAttribute = new( rowIdent, columnIdent ) { PropertyAdapter = m_Adapter };
			CellDescription description;
			if( columnIdent == "LocalData" )
			{
				// The LocalData painter also receives the column identifier, while the check-box
				// painter below receives only the row.
				description = new CellDescription( objectAttribute )
				{
					CellPainter = new ElementViewerListNodeCellPainter( rowIdent, columnIdent, new IconProvider() ),
					CellEditor = CreateCellEditor( rowIdent, columnIdent ),
					CellRestriction = CellRestrictions.ReadOnly
				};
			}
			else if( columnIdent == "Accessible" )
			{
				description = this.CreateCheckBoxCellDescription( rowIdent, columnIdent, objectAttribute );
			}
			else
			{
				description = this.CreateStringCellPainterDescription( rowIdent, columnIdent, objectAttribute );
			}
			return description;
		}

		/// <summary>
		/// Casts to OpcUaCommonServerGridRow, so a row of another type skips both node checks and
		/// gets null. For example, a server node with non-empty LocalData gets a string editor on
		/// its LocalData cell, even though that cell is marked read-only.
		/// </summary>
		private CellEditor? CreateCellEditor( IBrowsable rowIdent, string columnIdent )
		{
			var commonGridRow = rowIdent as OpcUaCommonServerGridRow;
			var serverNode = commonGridRow?.DataNode as UaDataServerNode;
			if ( serverNode is not null )
			{
				bool dataTypeInvalid = columnIdent == "DataBlockDataType" && !string.IsNullOrEmpty( serverNode.LocalData );
				bool localDataInvalid = columnIdent == "LocalData" && !string.IsNullOrEmpty( serverNode.LocalData );
				bool typeInvalid = columnIdent == "Type" && !serverNode.HasValidDataType;
				// With && binding tighter, NodeId and BrowseName always match for a server node,
				// while NodeName matches only when IsMissingReference is true.
				bool nodeIdInvalid = columnIdent == "NodeId" || columnIdent == "BrowseName" ||
									   columnIdent == "NodeName" && serverNode.IsMissingReference;
				if ( dataTypeInvalid || localDataInvalid || typeInvalid || nodeIdInvalid )
				{
					return new OpcUaStringCellEditor();
				}
			}

			var argumentNode = commonGridRow?.DataNode as UaDataArgumentNode;
			// An argument node gets an editor only on the Type column, and only when its data type
			// is invalid.
			if ( argumentNode is not null && columnIdent == "Type" && !argumentNode.HasValidDataType )
			{
				return new OpcUaStringCellEditor();
			}

			return null;
		}

		private CellDescription CreateCheckBoxCellDescription( IBrowsable rowIdent, string columnIdent, ObjectAttribute objectAttribute)
		{
			// The check-box painter is given the row itself, and the editor comes from the same
			// rules as the other cells.
			return new CellDescription( objectAttribute )
			{
				CellPainter = new OpcUaCheckBoxCellPainter( rowIdent ),
				CellEditor = CreateCellEditor( rowIdent, columnIdent ),
				CellRestriction = CellRestrictions.ReadOnly
			};
		}

		private CellDescription CreateStringCellPainterDescription( IBrowsable rowIdent, string columnIdent, ObjectAttribute objectAttribute )
		{
			return new CellDescription( objectAttribute )
			{
				CellPainter = new StringCellPainter(),
				CellEditor = CreateCellEditor( rowIdent, columnIdent ),
				CellRestriction = CellRestrictions.ReadOnly
			};
		}

		private CellDescription CreateLocalDataCellPainter( IBrowsable rowIdent, string columnIdent, ObjectAttribute objectAttribute )
		{
			return new CellDescription( objectAttribute )
			{
				CellPainter = new Siemens.Welrator.OpcUa.UserInterface.Editors.ServerInterfaceEditor.BrowsableGrid.GridSupport.Painters.ServerListNodeCellPainter( new IconProvider() ),
				CellEditor = CreateCellEditor( rowIdent, columnIdent ),
				CellRestriction = CellRestrictions.ReadOnly
			};
		}

		private bool HasText() => !string.IsNullOrEmpty( m_Adapter?.PropertyValue as string );
	}
}
