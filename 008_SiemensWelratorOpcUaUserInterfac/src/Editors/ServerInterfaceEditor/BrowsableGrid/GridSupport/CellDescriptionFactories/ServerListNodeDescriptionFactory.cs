/*
 * Decides how each cell of the server editor grid is painted and edited. It accepts every cell,
 * stores the row and column's property adapter in a field, and then builds one of three shapes.
 * Proxy rows get a plain string description, NodeName cells and LocalData cells with text get an
 * icon painter, and everything else gets a string painter. Editors are picked per node kind and
 * column: matching cells get OpcUaStringCellEditor and the rest get none.
 */
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.CommonServices.GenericBrowser.Extensions;
using Siemens.Automation.FrameApplication.BrowsableGridSupport.ViewData;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Welrator.OpcUa.BusinessLogic.Grid.DataBinding;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.DataModel.OpcCommonGrid;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ServerInterfaceEditor.BrowsableGrid.DataModel;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ServerInterfaceEditor.BrowsableGrid.GridSupport.Editors;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ServerInterfaceEditor.BrowsableGrid.GridSupport.Painters;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.GridSupport.CellDescriptionFactories;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ServerInterfaceEditor.BrowsableGrid.GridSupport.CellDescriptionFactories
{
   class ServerListNodeDescriptionFactory : ICellDescriptionFactory
   {
      /// <summary>
      /// Adapter of the cell currently being described; it is overwritten by every
      /// CreateCellDescription call and read by HasText and the builders during that call.
      /// </summary>
      private IPropertyAdapter m_Adapter;

      public bool IsResponsible(IViewData viewData, string columnIdentifier, IBrowsable rowIdentifier)
      {
         // Always true, so this factory handles every cell the grid asks about.
         return true;
      }
      public CellDescription CreateCellDescription(IViewData viewData, string columnIdentifier, IBrowsable rowIdentifier)
      {
         m_Adapter = IBrowsableExtender.PropertyAdapter(rowIdentifier, columnIdentifier);

         // Proxy rows get their own description and do not fall through to the standard one.
         if (IsRowProxy(rowIdentifier))
         {
            return CreateReadOnlyRowDescription();
         }

         IsEmptyColumn(columnIdentifier);

         return CreateStandardRowDescription(rowIdentifier, columnIdentifier);
      }

      private static bool IsValidListValid(string columnIdentifier)
      {
         var nodeId = columnIdentifier == "NodeId";
         var accessLevel = columnIdentifier == "AccessLevel";
         var nodeName = columnIdentifier == "NodeName";
         var type = columnIdentifier == "Type";
         var description = columnIdentifier == "Description";
         return nodeName || nodeId || type || description || accessLevel;
      }

      /// <summary>
      /// True only when an adapter exists and its value is a non-empty string; a null adapter or a
      /// non-string value counts as no text.
      /// </summary>
      private bool HasText()
      {
         return !string.IsNullOrEmpty(m_Adapter?.PropertyValue as string);
      }

      /// <summary>
      /// For a server node, for example with LocalData "x", the DataBlockDataType and LocalData
      /// columns get OpcUaStringCellEditor. So do NodeId and BrowseName always, Type when the data
      /// type is invalid, and NodeName when a reference is missing.
      /// </summary>
      private CellEditor CreateCellEditor(IBrowsable rowIdent, string columnIdent)
      {
         var currentRow=rowIdent as OpcUaCommonServerGridRow;
         var node = currentRow?.DataNode as UaDataServerNode;
         if (node != null)
         {
            if ((columnIdent == "DataBlockDataType" && !string.IsNullOrEmpty(node.LocalData))
               || (columnIdent == "LocalData" && !string.IsNullOrEmpty(node.LocalData))
               || (columnIdent == "Type" && !node.HasValidDataType) 
               || columnIdent == "NodeId" 
               || columnIdent == "BrowseName"
               || (columnIdent == "NodeName" && node.IsMissingReference))
            {
               return new OpcUaStringCellEditor();
            }
         }

         // Argument nodes get OpcUaStringCellEditor only in the Type column, and only when their
         // data type is invalid.
         var dataArgumentNode = currentRow?.DataNode as UaDataArgumentNode;
         if (dataArgumentNode != null)
         {
            if (columnIdent == "Type" && !dataArgumentNode.HasValidDataType)
            {
               return new OpcUaStringCellEditor();
            }
         }

         // Every other row and column combination gets a null editor.
         return null;
      }

      private CellDescription CreateStandardRowDescription(IBrowsable rowIdent, string columnIdent)
      {
         // Binds the cell to the adapter fetched at the start of CreateCellDescription.
         var objectAttribute = new ObjectAttribute(rowIdent, columnIdent)
         {
            PropertyAdapter = m_Adapter
         };
         CellDescription cellDescription;
         if (columnIdent == "NodeName")
         {
            // The NodeName painter is given the row so that it can pick an icon from the node
            // kind.
            cellDescription = new CellDescription(objectAttribute)
            {
               CellPainter = new ServerListNodeCellPainter(rowIdent, new IconProvider()),
               CellEditor = CreateCellEditor(rowIdent, columnIdent),
               CellRestriction = CellRestrictions.RestrictNone
            };
         }
         else if (columnIdent == "LocalData")
         {
            // An empty or non-string LocalData value is drawn as plain text, while a LocalData
            // string is drawn with the fixed data-block icon.
            cellDescription = !HasText() ?
               CreateStringCellPainterDescription(rowIdent, columnIdent, objectAttribute)
               : CreateLocalDataCellPainter(rowIdent, columnIdent, objectAttribute);
         }
         else
         {
            cellDescription = CreateStringCellPainterDescription(rowIdent, columnIdent, objectAttribute);
         }

         return cellDescription;
      }

      private CellDescription CreateLocalDataCellPainter(IBrowsable rowIdent, string columnIdent, ObjectAttribute objectAttribute)
      {
         // Uses the painter constructor without a row, which always shows the data-block icon.
         return new CellDescription(objectAttribute)
         {
            CellPainter = new ServerListNodeCellPainter(new IconProvider()),
            CellEditor = CreateCellEditor(rowIdent, columnIdent),
            CellRestriction = CellRestrictions.RestrictNone
         };
      }

      private CellDescription CreateStringCellPainterDescription(IBrowsable rowIdent, string columnIdent, ObjectAttribute objectAttribute)
      {
         return new CellDescription(objectAttribute)
         {
            CellPainter = new StringCellPainter(),
            CellEditor = CreateCellEditor(rowIdent, columnIdent),
            CellRestriction = CellRestrictions.RestrictNone
         };
      }


      private CellDescription CreateColumnRowDescription()
      {
         var objectAttribute = new ObjectAttribute(string.Empty, "EmptyColumn")
         {
            PropertyAdapter = m_Adapter
         };

         return new CellDescription(objectAttribute)
         {
            CellPainter = new StringCellPainter(),
            CellEditor = new StringCellEditor(),
            CellRestriction = CellRestrictions.RestrictNone
         };
      }

      private CellDescription CreateReadOnlyRowDescription()
      {
         // Proxy cells are bound to the NodeName column with an empty row identifier, whatever
         // column was asked for, and use a plain StringCellEditor.
         var objectAttribute = new ObjectAttribute(string.Empty, "NodeName")
         {
            PropertyAdapter = m_Adapter
         };

         return new CellDescription(objectAttribute)
         {
            CellPainter = new StringCellPainter(),
            CellEditor = new StringCellEditor(),
            CellRestriction = CellRestrictions.RestrictNone
         };
      }

      private static bool IsRowProxy(IBrowsable browsable)
      {
         return browsable is OpcUaGridRowProxy;
      }

      private static bool IsEmptyColumn(string colName)
      {
         return colName == "EmptyColumn";
      }
   }
}
