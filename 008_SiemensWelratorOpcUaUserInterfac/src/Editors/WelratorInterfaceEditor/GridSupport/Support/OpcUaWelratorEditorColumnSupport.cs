/*
 * Defines the browsable grid's columns and supplies a cell editor and a cell painter for each
 * column by its name. OnCreateColumnInfos returns the column layout built by the static
 * CreateColumnInfos. OnCreateEditor and OnCreatePainter look up each column's ColumnName in two
 * private maps. Column names are plain string keys. They are shared with these maps and with the
 * factory map in the view-data support class, so renaming a column means changing every spelling
 * of it.
 */
using System.Collections.Generic;

using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.CommonServices;
using Siemens.Automation.FrameApplication.BrowsableGridSupport;
using Siemens.Automation.FrameApplication.BrowsableGridSupport.ViewData;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.GridSupport.CellDescriptionFactories;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.WelratorInterfaceEditor.GridSupport.Support
{
    internal class OpcUaWelratorEditorColumnSupport : StandardColumnSupport
    {
        public OpcUaWelratorEditorColumnSupport(IBrowsable rootObjectsParent, IGenericBrowser genericBrowser)
            : base(rootObjectsParent, genericBrowser)
        {
        }

        /// <summary>
        /// TryGetValue succeeds even when the stored value is null. A column named in m_CellEditors
        /// therefore returns that entry, and the initializer sets every entry to null. A column
        /// missing from the map, here EmptyColumn or TrailingColumn, gets a new StringCellEditor.
        /// </summary>
        protected override CellEditor OnCreateEditor(BrowsableGridColumnInfo columnInfo)
        {
            string columnName = columnInfo.ColumnName;
            CellEditor editor;
            if (!m_CellEditors.TryGetValue(columnName, out editor))
            {
                return new StringCellEditor();
            }
            return editor;
        }

        /// <summary>
        /// Does the same lookup against m_CellPainters. For example, "LocalData" returns its stored
        /// null entry, while "TrailingColumn" is not a key and falls back to a new
        /// StringCellPainter.
        /// </summary>
        protected override CellPainter OnCreatePainter(BrowsableGridColumnInfo columnInfo)
        {
            string columnName = columnInfo.ColumnName;
            CellPainter painter;
            if (!m_CellPainters.TryGetValue(columnName, out painter))
            {
                return new StringCellPainter();
            }
            return painter;
        }

        /// <summary>
        /// Each call goes through the static CreateColumnInfos, so every call gets a new list and
        /// new column info objects.
        /// </summary>
        protected override IList<BrowsableGridColumnInfo> OnCreateColumnInfos()
        {
            return CreateColumnInfos();
        }

        /// <summary>
        /// Keys must equal the ColumnName values set in CreateColumnInfos. A listed name takes its
        /// stored entry instead of the string fallback in OnCreateEditor.
        /// </summary>
        private readonly Dictionary<string, CellEditor> m_CellEditors = new Dictionary<string, CellEditor> { { "NodeId", null }, { "AccessLevel", null }, { "NodeName", null }, { "Type", null }, { "Description", null }, { "LocalData", null }, { "DataBlockDataType", null }, { "BrowseName", null } };
        /// <summary>
        /// The painter counterpart of m_CellEditors, with the same eight keys, read by
        /// OnCreatePainter.
        /// </summary>
        private readonly Dictionary<string, CellPainter> m_CellPainters = new Dictionary<string, CellPainter> { { "NodeId", null }, { "AccessLevel", null }, { "NodeName", null }, { "Type", null }, { "Description", null }, { "LocalData", null }, { "DataBlockDataType", null }, { "BrowseName", null } };

        private static IList<BrowsableGridColumnInfo> CreateColumnInfos()
        {
            // Only this column sets DisplaysHierarchy, and it is explicitly visible by default.
            // NodeName, NodeId, AccessLevel and Description are explicitly hidden by default.
            var browseNameCI = new BrowsableGridColumnInfo { ColumnName = s_BrowseName, ColumnWidth = 300, ResourceAssemblyName = s_ResourcePath, ResourceName = s_ResourceName, ResourceId = s_BrowseName, ToolTipTextResourceId = "", ToolTipCascadeUri = "", SortOrder = 0, DisplaysHierarchy = true, DefaultVisibility = true, CellDescriptionFactory = new SimaticEditorListNodeDescriptionFactory() };
            // ColumnName and ResourceId differ here: the lookup key is "Type" but the resource
            // entry is s_NodeType. AccessLevel, Description and DataBlockDataType split the same
            // way, so the key and the resource id must be changed separately.
            var typeCI = new BrowsableGridColumnInfo { ColumnName = "Type", ColumnWidth = 120, ResourceAssemblyName = s_ResourcePath, ResourceName = s_ResourceName, ResourceId = s_NodeType, ToolTipTextResourceId = "", ToolTipCascadeUri = "", SortOrder = 0, CellDescriptionFactory = new SimaticEditorListNodeDescriptionFactory() };
            // A narrow spacer column with AllowResize false and ReadOnly true. It reuses its own
            // name as its resource, tooltip and cascade ids instead of empty strings.
            var emptyColumnCI = new BrowsableGridColumnInfo { ColumnName = s_EmptyColumn, ColumnWidth = 30, ResourceAssemblyName = s_ResourcePath, ResourceName = s_ResourceName, ResourceId = s_EmptyColumn, ToolTipTextResourceId = s_EmptyColumn, ToolTipCascadeUri = s_EmptyColumn, SortOrder = 0, CellDescriptionFactory = new SimaticEditorListNodeDescriptionFactory(), AllowResize = false, ReadOnly = true };
            var localDataCI = new BrowsableGridColumnInfo { ColumnName = s_LocalData, ColumnWidth = 250, ResourceAssemblyName = s_ResourcePath, ResourceName = s_ResourceName, ResourceId = s_LocalData, ToolTipTextResourceId = "", ToolTipCascadeUri = "", SortOrder = 0, CellDescriptionFactory = new SimaticEditorListNodeDescriptionFactory() };
            var dataBlockDataType = new BrowsableGridColumnInfo { ColumnName = "DataBlockDataType", ColumnWidth = 120, ResourceAssemblyName = s_ResourcePath, ResourceName = s_ResourceName, ResourceId = s_DataBlockType, ToolTipTextResourceId = "", ToolTipCascadeUri = "", SortOrder = 0, CellDescriptionFactory = new SimaticEditorListNodeDescriptionFactory() };
            var nodeNameCI = new BrowsableGridColumnInfo { ColumnName = s_NodeName, ColumnWidth = 300, ResourceAssemblyName = s_ResourcePath, ResourceName = s_ResourceName, ResourceId = s_NodeName, ToolTipTextResourceId = "", ToolTipCascadeUri = "", SortOrder = 0, DefaultVisibility = false, CellDescriptionFactory = new SimaticEditorListNodeDescriptionFactory(), Lock = false };
            var nodeIdCI = new BrowsableGridColumnInfo { ColumnName = s_NodeId, ColumnWidth = 120, ResourceAssemblyName = s_ResourcePath, ResourceName = s_ResourceName, ResourceId = s_NodeId, ToolTipTextResourceId = "", ToolTipCascadeUri = "", SortOrder = 0, DefaultVisibility = false, CellDescriptionFactory = new SimaticEditorListNodeDescriptionFactory() };
            var accessLevelCI = new BrowsableGridColumnInfo { ColumnName = "AccessLevel", ColumnWidth = 75, ResourceAssemblyName = s_ResourcePath, ResourceName = s_ResourceName, ResourceId = s_NodeAccessLevel, ToolTipTextResourceId = "", ToolTipCascadeUri = "", SortOrder = 0, DefaultVisibility = false, CellDescriptionFactory = new SimaticEditorListNodeDescriptionFactory() };
            var descriptionCI = new BrowsableGridColumnInfo { ColumnName = "Description", ColumnWidth = 125, ResourceAssemblyName = s_ResourcePath, ResourceName = s_ResourceName, ResourceId = s_Description, ToolTipTextResourceId = "", ToolTipCascadeUri = "", SortOrder = 0, DefaultVisibility = false, CellDescriptionFactory = new SimaticEditorListNodeDescriptionFactory() };
            // A read-only closing column that, like EmptyColumn, reuses its name for its tooltip
            // ids and has no entry in the editor or painter maps.
            var trailingColumnCI = new BrowsableGridColumnInfo { ColumnName = s_TrailingColumn, ColumnWidth = 52, ResourceAssemblyName = s_ResourcePath, ResourceName = s_ResourceName, ResourceId = s_TrailingColumn, ToolTipTextResourceId = s_TrailingColumn, ToolTipCascadeUri = s_TrailingColumn, SortOrder = 0, CellDescriptionFactory = new SimaticEditorListNodeDescriptionFactory(), ReadOnly = true };

            // The returned order is BrowseName, NodeName, NodeId, Type, AccessLevel, Description,
            // EmptyColumn, LocalData, DataBlockDataType, TrailingColumn, which differs from the
            // order of the variables above.
            return new List<BrowsableGridColumnInfo> { browseNameCI, nodeNameCI, nodeIdCI, typeCI, accessLevelCI, descriptionCI, emptyColumnCI, localDataCI, dataBlockDataType, trailingColumnCI };
        }

        /// <summary>
        /// Every column uses these as ResourceAssemblyName and ResourceName, and each column's
        /// ResourceId selects an entry within them.
        /// </summary>
        private const string s_ResourcePath = "Siemens.Welrator.OpcUa.Ui";
        private const string s_ResourceName = "Siemens.Welrator.OpcUa.Resources.ServerEditor";

        /// <summary>
        /// Serves both as the spacer column's ColumnName and as its resource, tooltip and cascade
        /// ids.
        /// </summary>
        private const string s_EmptyColumn = "EmptyColumn";
        private const string s_LocalData = "LocalData";
        private const string s_DataBlockType = "DataBlockType";
        private const string s_NodeAccessLevel = "NodeAccessLevel";
        private const string s_NodeName = "NodeName";
        private const string s_NodeId = "NodeId";
        private const string s_NodeType = "NodeType";

        /// <summary>
        /// The resource id for the Description column, whose ColumnName is the literal
        /// "Description", not this value.
        /// </summary>
        private const string s_Description = "NodeDescription";
        private const string s_TrailingColumn = "TrailingColumn";
        private const string s_BrowseName = "BrowseName";
    }
}
