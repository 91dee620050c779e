/*
 * Supplies the column layout, cell editors and cell painters for the OPC UA node grids, and leaves
 * each subclass to choose the cell description factory used by most columns. The grid base calls
 * OnCreateColumnInfos to get six column definitions. It then calls OnCreateEditor and
 * OnCreatePainter for each column, and both look the column name up in fixed tables.
 * CreateDescriptionFactory is called once for each of five columns, so those columns may each get
 * their own factory instance, while NodeId gets an EmptyRowDescriptionFactory.
 */
using System.Collections.Generic;
using Siemens.Automation.FrameApplication.BrowsableGridSupport;
using Siemens.Automation.FrameApplication.BrowsableGridSupport.ViewData;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.CommonServices;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.GridSupport.CellDescriptionFactories;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.GridSupport.CommonGridSupport
{
    internal abstract class OpcUaCommonColumnSupport : StandardColumnSupport
    {
        /// <summary>
        /// Every column takes these two values as ResourceAssemblyName and ResourceName, so all
        /// column resource ids are resolved from this one assembly and resource set.
        /// </summary>
        private const string s_ResourcePath = "Siemens.Welrator.OpcUa.Ui";
        private const string s_ResourceName = "Siemens.Welrator.OpcUa.Resources.ClientEditor";     

        /// <summary>
        /// CreateColumnInfos calls this five times per build, once per column, so an implementation
        /// that returns a new object gives each of those columns its own factory.
        /// </summary>
        public abstract ICellDescriptionFactory CreateDescriptionFactory();

        /// <summary>
        /// The listed names map to null, so OnCreateEditor returns null for them. Any other name,
        /// such as TrailingColumn, falls through to a new StringCellEditor.
        /// </summary>
        private readonly Dictionary<string, CellEditor> m_CellEditors = new Dictionary<string, CellEditor>
        {
            {"NodeId", null},
            {"AccessLevel", null},
            {"NodeName", null},
            {"Type", null},
            {"Description", null},
            {"BrowseName", null},            
        };

        /// <summary>
        /// Uses the same lookup as m_CellEditors: a listed name yields a null painter, and any
        /// other column name gets a new StringCellPainter.
        /// </summary>
        private readonly Dictionary<string, CellPainter> m_CellPainters = new Dictionary<string, CellPainter>
        {
            {"NodeId", null},
            {"AccessLevel", null},
            {"NodeName", null},
            {"Type", null},
            {"Description", null},
            {"BrowseName", null},
        };

        protected OpcUaCommonColumnSupport(IBrowsable rootObjectsParent, IGenericBrowser genericBrowser)
            : base(rootObjectsParent, genericBrowser)
        {
        }

        protected override IList<BrowsableGridColumnInfo> OnCreateColumnInfos()
        {
            return CreateColumnInfos();
        }

        protected override CellEditor OnCreateEditor(BrowsableGridColumnInfo columnInfo)
        {
            string columnName = columnInfo.ColumnName;

            CellEditor editor;
            // For a listed name, TryGetValue succeeds with a null value, so the ternary returns
            // that null rather than the default, and only unlisted names create an editor.
            // Example: "NodeId" gives null, while "TrailingColumn" gives a StringCellEditor.
            return !m_CellEditors.TryGetValue(columnName, out editor) ? new StringCellEditor() : editor;
        }

        protected override CellPainter OnCreatePainter(BrowsableGridColumnInfo columnInfo)
        {
            string columnName = columnInfo.ColumnName;

            CellPainter painter;
            return !m_CellPainters.TryGetValue(columnName, out painter) ? new StringCellPainter() : painter;
        }

        /// <summary>
        /// Builds the six column definitions in one pass. The order they are handed back in is set
        /// by the list at the end, not by the order they are declared here.
        /// </summary>
        private IList<BrowsableGridColumnInfo> CreateColumnInfos()
        {
            // Column NodeName
            var nodeNameColumn = new BrowsableGridColumnInfo
            {
                ColumnName = "NodeName",
                ColumnWidth = 200,
                ResourceAssemblyName = s_ResourcePath,
                ResourceName = s_ResourceName,
                ResourceId = "NodeName",
                ToolTipTextResourceId = "",
                ToolTipCascadeUri = "",
                Lock = true,
                DisplaysHierarchy = true,
                SortOrder = 0,
                CellDescriptionFactory = CreateDescriptionFactory(),
            };

            // Column Description
            var descriptionColumn = new BrowsableGridColumnInfo
            {
                ColumnName = "Description",
                ColumnWidth = 300,
                ResourceAssemblyName = s_ResourcePath,
                ResourceName = s_ResourceName,
                ResourceId = "NodeDescription",
                ToolTipTextResourceId = "",
                ToolTipCascadeUri = "",
                SortOrder = 0,
                CellDescriptionFactory = CreateDescriptionFactory(),
            };

            // NodeId
            var nodeIdColumn = new BrowsableGridColumnInfo
            {
                ColumnName = "NodeId",
                ColumnWidth = 120,
                ResourceAssemblyName = s_ResourcePath,
                ResourceName = s_ResourceName,
                ResourceId = "NodeId",
                ToolTipTextResourceId = "",
                ToolTipCascadeUri = "",
                SortOrder = 0,
                CellDescriptionFactory = new EmptyRowDescriptionFactory()
            };

            // NodeType
            var typeColumn = new BrowsableGridColumnInfo
            {
                ColumnName = "Type",
                ColumnWidth = 100,
                ResourceAssemblyName = s_ResourcePath,
                ResourceName = s_ResourceName,
                ResourceId = "NodeType",
                ToolTipTextResourceId = "",
                ToolTipCascadeUri = "",
                SortOrder = 0,
                CellDescriptionFactory = CreateDescriptionFactory(),
            };

            // NodeAccessLevel
            var accessLevelColumn = new BrowsableGridColumnInfo
            {
                ColumnName = "AccessLevel",
                ColumnWidth = 75,
                ResourceAssemblyName = s_ResourcePath,
                ResourceName = s_ResourceName,
                ResourceId = "NodeAccessLevel",
                ToolTipTextResourceId = "",
                ToolTipCascadeUri = "",
                SortOrder = 0,
                CellDescriptionFactory = CreateDescriptionFactory(),
            };

            // Column Trailing

            var paddingColumn = new BrowsableGridColumnInfo
            {
                ColumnName = "TrailingColumn",
                ColumnWidth = 20,
                ResourceAssemblyName = s_ResourcePath,
                ResourceName = s_ResourceName,
                ResourceId = "TrailingColumn",
                ToolTipTextResourceId = "TrailingColumn",
                ToolTipCascadeUri = "TrailingColumn",
                SortOrder = 0,
                CellDescriptionFactory = CreateDescriptionFactory(),
                ReadOnly = true,
            };

            // The returned order is NodeName, Type, AccessLevel, NodeId, Description,
            // TrailingColumn. NodeName is the only column with Lock and DisplaysHierarchy set.
            // TrailingColumn is the only read-only column, has width 20, and is the only one with
            // tooltip ids filled in.
            var columns = new List<BrowsableGridColumnInfo>
            {
                nodeNameColumn,
                typeColumn,
                accessLevelColumn,
                nodeIdColumn,
                descriptionColumn,
                paddingColumn
            };
            return columns;
        }
    }
}
