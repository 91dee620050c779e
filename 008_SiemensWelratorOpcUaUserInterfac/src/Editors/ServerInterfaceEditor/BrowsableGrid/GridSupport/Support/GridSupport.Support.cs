/*
 * Defines the columns of the server editor grid and supplies a cell editor and a cell painter for
 * each column. CreateColumnInfos builds ten column descriptions that share one resource assembly
 * and resource name, and each description gets its own ServerListNodeDescriptionFactory.
 * OnCreateColumnInfos hands a freshly built list back on every call. The editor and painter
 * lookups use the same ColumnName strings as those descriptions, so renaming a column means
 * changing both dictionaries as well.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Automation.FrameApplication.BrowsableGridSupport;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.CommonServices;
using Siemens.Automation.FrameApplication;
using System.Windows.Forms;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ServerInterfaceEditor.BrowsableGrid.GridSupport.CellDescriptionFactories;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ServerInterfaceEditor.BrowsableGrid.GridSupport.Support
{
    /// <summary>
    /// Supplies the StandardColumnSupport base with columns, editors and painters through the
    /// protected overrides below.
    /// </summary>
    internal class OpcUaServerEditorColumnSupport : StandardColumnSupport
    {
        /// <summary>
        /// Every column uses these two values as ResourceAssemblyName and ResourceName; only the
        /// ResourceId differs from column to column.
        /// </summary>
        private const string s_ResourcePath = "Siemens.Welrator.OpcUa.Ui";
        private const string s_ResourceName = "Siemens.Welrator.OpcUa.Resources.ServerEditor";

        /// <summary>
        /// Some columns use literal names that differ from their resource id. For example,
        /// ColumnName "Type" has ResourceId s_NodeType ("NodeType"), and ColumnName "Description"
        /// has ResourceId "NodeDescription".
        /// </summary>
        private const string s_EmptyColumn = "EmptyColumn";
        private const string s_LocalData = "LocalData";
        private const string s_DataBlockType = "DataBlockType";
        private const string s_NodeAccessLevel = "NodeAccessLevel";
        private const string s_NodeName = "NodeName";
        private const string s_NodeId = "NodeId";
        private const string s_NodeType = "NodeType";
        private const string s_Description = "NodeDescription";
        private const string s_TrailingColumn = "TrailingColumn";
        private const string s_BrowseName = "BrowseName";

        /// <summary>
        /// Keyed by ColumnName, with every entry holding null. EmptyColumn and TrailingColumn have
        /// no entry, so only those two columns fall through to the default in OnCreateEditor.
        /// </summary>
        private readonly Dictionary<string, CellEditor> m_CellEditors = new Dictionary<string, CellEditor>
        {
            { "NodeId", null },
            { "AccessLevel", null },
            { "NodeName", null },
            { "Type", null },
            { "Description", null },
            { "LocalData", null },
            { "DataBlockDataType", null },
            { "BrowseName", null },
        };

        /// <summary>
        /// Holds the same keys as m_CellEditors, again all null; OnCreatePainter consults it in the
        /// same way.
        /// </summary>
        private readonly Dictionary<string, CellPainter> m_CellPainters = new Dictionary<string, CellPainter>
        {
            { "NodeId", null },
            { "AccessLevel", null },
            { "NodeName", null },
            { "Type", null },
            { "Description", null },
            { "LocalData", null },
            { "DataBlockDataType", null },
            { "BrowseName", null },
        };

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="rootObjectsParent">The parent providing data (<see cref="IBrowsable"/>)</param>
        /// <param name="genericBrowser">The browser (<see cref="IGenericBrowser"/>)</param>
        public OpcUaServerEditorColumnSupport(IBrowsable rootObjectsParent, IGenericBrowser genericBrowser)
            : base(rootObjectsParent, genericBrowser)
        {
            CreateColumnInfos();
        }

        /// <summary>
        /// create the cell editor of columns
        /// </summary>
        /// <param name="columnInfo">the column meta data</param>
        /// <remarks>
        /// Columns without a registered editor get a <see cref="StringCellEditor"/>.
        /// </remarks>
        /// <returns>The configured cell editor</returns>
        protected override CellEditor OnCreateEditor(BrowsableGridColumnInfo columnInfo)
        {
            var columnName = columnInfo.ColumnName;
            CellEditor voidEditor;
            // A found key returns the stored value even though it is null. For example, "NodeId"
            // yields null, while "EmptyColumn", which has no entry, yields a new StringCellEditor
            // on each call.
            return !m_CellEditors.TryGetValue(columnName, out voidEditor) ? new StringCellEditor() : voidEditor;
        }

        /// <summary>
        /// create the cell painter of columns
        /// </summary>
        /// <param name="columnInfo">the column meta data</param>
        /// <remarks>
        /// Columns without a registered painter get a <see cref="StringCellPainter"/>.
        /// </remarks>
        /// <returns>The configured cell painter</returns>
        protected override CellPainter OnCreatePainter(BrowsableGridColumnInfo columnInfo)
        {
            var columnName = columnInfo.ColumnName;
            CellPainter voidPainter;
            // Traced the same way, "Description" yields the stored null and "TrailingColumn"
            // yields a new StringCellPainter.
            return !m_CellPainters.TryGetValue(columnName, out voidPainter) ? new StringCellPainter() : voidPainter;
        }

        protected override IList<BrowsableGridColumnInfo> OnCreateColumnInfos()
        {
            // Builds a new list and new factory instances on every call, so no column info is
            // shared between calls.
            return CreateColumnInfos();
        }

        /// <summary>
        /// Static and reads only the constants above, so every call returns an equal set of
        /// columns.
        /// </summary>
        private static IList<BrowsableGridColumnInfo> CreateColumnInfos()
        {
            // The only column that displays the hierarchy and is locked. At 300 it is as wide as
            // LocalData, and those two are the widest columns.
            var browsableGridColumnInfoNodeName = new BrowsableGridColumnInfo
            {
                ColumnName = s_NodeName,
                ColumnWidth = 300,
                ResourceAssemblyName = s_ResourcePath,
                ResourceName = s_ResourceName,
                ResourceId = s_NodeName,
                ToolTipTextResourceId = "",
                ToolTipCascadeUri = "",
                DisplaysHierarchy = true,
                SortOrder = 0,
                CellDescriptionFactory = new ServerListNodeDescriptionFactory(),
                Lock = true
            };
            // Hidden by default through DefaultVisibility false, as is BrowseName; all other
            // columns leave DefaultVisibility unset.
            var browsableGridColumnInfoNodeId = new BrowsableGridColumnInfo
            {
                ColumnName = s_NodeId,
                ColumnWidth = 120,
                ResourceAssemblyName = s_ResourcePath,
                ResourceName = s_ResourceName,
                ResourceId = s_NodeId,
                ToolTipTextResourceId = "",
                ToolTipCascadeUri = "",
                SortOrder = 0,
                DefaultVisibility = false,
                CellDescriptionFactory = new ServerListNodeDescriptionFactory(),
            };
            var browsableGridColumnInfoBrowseName = new BrowsableGridColumnInfo
            {
                ColumnName = s_BrowseName,
                ColumnWidth = 120,
                ResourceAssemblyName = s_ResourcePath,
                ResourceName = s_ResourceName,
                ResourceId = s_BrowseName,
                ToolTipTextResourceId = "",
                ToolTipCascadeUri = "",
                SortOrder = 0,
                DefaultVisibility = false,
                CellDescriptionFactory = new ServerListNodeDescriptionFactory(),
            };
            // The ColumnName "Type" is the key used in both dictionaries and in
            // OpcUaServerEditorCustomViewDataSupport. Renaming it to the resource id "NodeType"
            // would make the editor lookup miss and return a StringCellEditor instead of null.
            var browsableGridColumnInfoNodeType = new BrowsableGridColumnInfo
            {
                ColumnName = "Type",
                ColumnWidth = 120,
                ResourceAssemblyName = s_ResourcePath,
                ResourceName = s_ResourceName,
                ResourceId = s_NodeType,
                ToolTipTextResourceId = "",
                ToolTipCascadeUri = "",
                SortOrder = 0,
                CellDescriptionFactory = new ServerListNodeDescriptionFactory(),
            };
            // At 75, this is the narrowest of the node data columns.
            var browsableGridColumnInfoNodeAccessLevel = new BrowsableGridColumnInfo
            {
                ColumnName = "AccessLevel",
                ColumnWidth = 75,
                ResourceAssemblyName = s_ResourcePath,
                ResourceName = s_ResourceName,
                ResourceId = s_NodeAccessLevel,
                ToolTipTextResourceId = "",
                ToolTipCascadeUri = "",
                SortOrder = 0,
                CellDescriptionFactory = new ServerListNodeDescriptionFactory(),
            };
            var browsableGridColumnInfoDescription = new BrowsableGridColumnInfo
            {
                ColumnName = "Description",
                ColumnWidth = 125,
                ResourceAssemblyName = s_ResourcePath,
                ResourceName = s_ResourceName,
                ResourceId = s_Description,
                ToolTipTextResourceId = "",
                ToolTipCascadeUri = "",
                SortOrder = 0,
                CellDescriptionFactory = new ServerListNodeDescriptionFactory(),
            };
            // Fixed at 30, not resizable and read-only; its tooltip id and cascade uri reuse its
            // own name. OpcUaServerEditorInitializationSupport looks this column up by the name
            // "EmptyColumn", so the name must stay in step with it.
            var browsableGridColumnInfoEmpty = new BrowsableGridColumnInfo
            {
                ColumnName = s_EmptyColumn,
                ColumnWidth = 30,
                ResourceAssemblyName = s_ResourcePath,
                ResourceName = s_ResourceName,
                ResourceId = s_EmptyColumn,
                ToolTipTextResourceId = s_EmptyColumn,
                ToolTipCascadeUri = s_EmptyColumn,
                SortOrder = 0,
                CellDescriptionFactory = new ServerListNodeDescriptionFactory(),
                AllowResize = false,
                ReadOnly = true,
            };
            // LocalData and DataBlockDataType follow EmptyColumn in the returned list.
            var browsableGridColumnInfoLocalData = new BrowsableGridColumnInfo
            {
                ColumnName = s_LocalData,
                ColumnWidth = 300,
                ResourceAssemblyName = s_ResourcePath,
                ResourceName = s_ResourceName,
                ResourceId = s_LocalData,
                ToolTipTextResourceId = "",
                ToolTipCascadeUri = "",
                SortOrder = 0,
                CellDescriptionFactory = new ServerListNodeDescriptionFactory(),
            };
            var browsableGridColumnInfoDBDataType = new BrowsableGridColumnInfo
            {
                ColumnName = "DataBlockDataType",
                ColumnWidth = 120,
                ResourceAssemblyName = s_ResourcePath,
                ResourceName = s_ResourceName,
                ResourceId = s_DataBlockType,
                ToolTipTextResourceId = "",
                ToolTipCascadeUri = "",
                SortOrder = 0,
                CellDescriptionFactory = new ServerListNodeDescriptionFactory(),
            };

            // The last column, read-only and 20 wide; unlike EmptyColumn, it leaves AllowResize
            // unset.
            var browsableGridColumnInfoTrailing = new BrowsableGridColumnInfo
            {
                ColumnName = s_TrailingColumn,
                ColumnWidth = 20,
                ResourceAssemblyName = s_ResourcePath,
                ResourceName = s_ResourceName,
                ResourceId = s_TrailingColumn,
                ToolTipTextResourceId = s_TrailingColumn,
                ToolTipCascadeUri = s_TrailingColumn,
                SortOrder = 0,
                CellDescriptionFactory = new ServerListNodeDescriptionFactory(),
                ReadOnly = true,
            };
            // The order of this list is the order in which the columns are returned; all ten share
            // SortOrder 0.
            return new List<BrowsableGridColumnInfo>
            {
                browsableGridColumnInfoNodeName,
                browsableGridColumnInfoNodeId,
                browsableGridColumnInfoBrowseName,
                browsableGridColumnInfoNodeType,
                browsableGridColumnInfoNodeAccessLevel,
                browsableGridColumnInfoDescription,
                browsableGridColumnInfoEmpty,
                browsableGridColumnInfoLocalData,
                browsableGridColumnInfoDBDataType,
                browsableGridColumnInfoTrailing,
            };
        }
    }
}
