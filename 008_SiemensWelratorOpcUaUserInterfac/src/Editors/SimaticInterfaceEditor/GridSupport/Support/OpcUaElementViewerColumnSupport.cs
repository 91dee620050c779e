/*
 * Defines the columns of the OPC UA element grid and picks a cell editor and a cell painter for
 * each column by its name. OnCreateColumnInfos returns three column descriptions: a hierarchical
 * local-data column, a data block type column and a narrow read-only trailing column. All three
 * take their captions from the same resource assembly and resource set and share one kind of cell
 * description factory. OnCreateEditor and OnCreatePainter look the column name up in their
 * dictionaries; a listed name yields the stored value, and any other name gets a new string editor
 * or painter.
 */
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.CommonServices;
using Siemens.Automation.FrameApplication.BrowsableGridSupport;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.GridSupport.CellDescriptionFactories;
using System.Collections.Generic;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.GridSupport.Support
{
   internal class OpcUaElementViewerColumnSupport : StandardColumnSupport
   {
      private const string s_ResourcePath = "Siemens.Welrator.OpcUa.Ui";
      private const string s_ResourceName = "Siemens.Welrator.OpcUa.Resources.ServerEditor";

      private const string s_LocalData = "LocalData";
      private const string s_DataBlockType = "DataBlockType";
      private const string s_Value = "OPC_UA_Elements_Value";
      private const string s_HmiAccessible = "OPC_UA_Elements_Accessible_from_HMI_OPC";
      private const string s_TrailingColumn = "TrailingColumn";
      private const string s_ProjectData = "OPC_UA_Elements_ProjectData";

      /// <summary>
      /// Keys must match the ColumnName values set in CreateColumnInfos: "LocalData" equals
      /// s_LocalData, and "DataBlockDataType" is the literal name of the data block column. Both
      /// values are null, so these two columns get null from OnCreateEditor rather than a string
      /// editor.
      /// </summary>
      private readonly Dictionary<string, CellEditor> m_CellEditors = new Dictionary<string, CellEditor>
      {
         { "LocalData", null },
         { "DataBlockDataType", null }
      };

      /// <summary>
      /// Same keys and null values as m_CellEditors, applied to painting.
      /// </summary>
      private readonly Dictionary<string, CellPainter> m_CellPainters = new Dictionary<string, CellPainter>
      {
         { "LocalData", null },
         { "DataBlockDataType", null }
      };

      public OpcUaElementViewerColumnSupport(IBrowsable rootObjectsParent, IGenericBrowser genericBrowser)
         : base(rootObjectsParent, genericBrowser)
      {
      }

      /// <summary>
      /// For example, "LocalData" is a key, so the stored null is returned, while "TrailingColumn"
      /// is not a key, so each call creates a new StringCellEditor.
      /// </summary>
      protected override CellEditor OnCreateEditor(BrowsableGridColumnInfo columnInfo)
      {
         string columnName = columnInfo.ColumnName;

         if (!m_CellEditors.TryGetValue(columnName, out CellEditor editor))
         {
            return new StringCellEditor();
         }
         return editor;
      }

      /// <summary>
      /// Resolves painters the same way OnCreateEditor resolves editors: a listed column name
      /// returns its stored null, and any other name gets a new StringCellPainter.
      /// </summary>
      protected override CellPainter OnCreatePainter(BrowsableGridColumnInfo columnInfo)
      {
         string columnName = columnInfo.ColumnName;

         if (!m_CellPainters.TryGetValue(columnName, out CellPainter painter))
         {
            return new StringCellPainter();
         }
         return painter;
      }

      protected override IList<BrowsableGridColumnInfo> OnCreateColumnInfos()
      {
         return CreateColumnInfos();
      }

      /// <summary>
      /// Builds new column infos on every call and lists them in the order local data, data block
      /// type, trailing.
      /// </summary>
      private static IList<BrowsableGridColumnInfo> CreateColumnInfos()
      {
         // Only this column sets DisplaysHierarchy, so the node tree is shown here. Its caption
         // comes from resource id s_ProjectData, not from its column name.
         BrowsableGridColumnInfo localDataColumn = new BrowsableGridColumnInfo()
         {
            ColumnName = s_LocalData,
            ColumnWidth = 250,
            ResourceAssemblyName = s_ResourcePath,
            ResourceName = s_ResourceName,
            ResourceId = s_ProjectData,
            ToolTipTextResourceId = "",
            ToolTipCascadeUri = "",
            DisplaysHierarchy = true,
            SortOrder = 0,
            CellDescriptionFactory = new SimaticElementListNodeDescriptionFactory()
         };

         // The caption resource id is s_DataBlockType, while the column name "DataBlockDataType"
         // is the key used in the editor and painter dictionaries.
         BrowsableGridColumnInfo datablockColumn = new BrowsableGridColumnInfo()
         {
            ColumnName = "DataBlockDataType",
            ColumnWidth = 120,
            ResourceAssemblyName = s_ResourcePath,
            ResourceName = s_ResourceName,
            ResourceId = s_DataBlockType,
            ToolTipTextResourceId = "",
            ToolTipCascadeUri = "",
            SortOrder = 0,
            CellDescriptionFactory = new SimaticElementListNodeDescriptionFactory()
         };

         // Only this column is read-only, and s_TrailingColumn serves as its name, caption id,
         // tooltip id and tooltip cascade URI.
         BrowsableGridColumnInfo trailingColumn = new BrowsableGridColumnInfo()
         {
            ColumnName = s_TrailingColumn,
            ColumnWidth = 20,
            ResourceAssemblyName = s_ResourcePath,
            ResourceName = s_ResourceName,
            ResourceId = s_TrailingColumn,
            ToolTipTextResourceId = s_TrailingColumn,
            ToolTipCascadeUri = s_TrailingColumn,
            SortOrder = 0,
            CellDescriptionFactory = new SimaticElementListNodeDescriptionFactory(),
            ReadOnly = true
         };

         return new List<BrowsableGridColumnInfo>
         {
            localDataColumn,
            datablockColumn,
            trailingColumn
         };
      }

   }
}
