/*
 * Supplies the column layout, editors and painters for the input dialog's grid. The base class
 * calls OnCreateColumnInfos to get five columns, then asks for an editor and a painter per column
 * by its name. Editors and painters come from lookup tables. A new string editor or painter is
 * made only for names missing from those tables.
 */
using System.Collections.Generic;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.FrameApplication.BrowsableGridSupport;
using Siemens.Automation.FrameApplication.BrowsableGridSupport.ViewData;
using Siemens.Automation.CommonServices;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Welrator.OpcUa.UserInterface.Dialogs.InputDialog.GridSupport.CelldescriptionFactories;

namespace Siemens.Welrator.OpcUa.UserInterface.Dialogs.InputDialog.GridSupport
{
    internal class GridColumnSupport : StandardColumnSupport
    {
        #region Constructor
        #region Construction and Destruction
        public GridColumnSupport(IBrowsable rootObjectsParent, IGenericBrowser genericBrowser)
            : base(rootObjectsParent, genericBrowser)
        {
        }
        #endregion

        #endregion


        #region Protected Methods
        protected override IList<BrowsableGridColumnInfo> OnCreateColumnInfos()
        {
            return CreateColumnInfos();
        }

        /// <summary>
        /// TryGetValue succeeds for every name in m_CellEditors, and all its values are null. So
        /// "NodeId" yields null, and only a name absent from the table, such as "Other", yields a
        /// new StringCellEditor.
        /// </summary>
        protected override CellEditor OnCreateEditor(BrowsableGridColumnInfo columnInfo)
        {
            var columnName = columnInfo.ColumnName;

            if (!m_CellEditors.TryGetValue(columnName, out var result))
            {
                result = new StringCellEditor();
            }

            return result;
        }

        /// <summary>
        /// Works like OnCreateEditor: listed names return the null stored in m_CellPainters, and
        /// other names get a new StringCellPainter.
        /// </summary>
        protected override CellPainter OnCreatePainter(BrowsableGridColumnInfo columnInfo)
        {
            var columnName = columnInfo.ColumnName;

            if (!m_CellPainters.TryGetValue(columnName, out var resultPainter))
            {
                resultPainter = new StringCellPainter();
            }

            return resultPainter;
        }
        #endregion

        #region Static Methods
        /// <summary>
        /// Each column gets its own CelldescriptionFactory, which matters because that factory
        /// keeps the last property adapter in a field. Only NodeName is locked, and the widths sum
        /// to 200+100+100+75+150 = 625. NodeName and NodeId use the same string for column name and
        /// resource id. The other three differ: for example, the column is named "Type" while its
        /// ResourceId is "NodeType".
        /// </summary>
        static private IList<BrowsableGridColumnInfo> CreateColumnInfos ()
        {
            var columnInfo = new BrowsableGridColumnInfo
            {
                ColumnName = s_NodeName,
                ColumnWidth = 200,
                ResourceAssemblyName = s_ResourcePath,
                ResourceName = s_ResourceName,
                ResourceId = s_NodeName,
                ToolTipTextResourceId = string.Empty,
                ToolTipCascadeUri = string.Empty,
                SortOrder = 0,
                CellDescriptionFactory = new CelldescriptionFactory(),
                Lock = true
            };

            var columnNodeId = new BrowsableGridColumnInfo
            {
                ColumnName = s_NodeId,
                ColumnWidth = 100,
                ResourceAssemblyName = s_ResourcePath,
                ResourceName = s_ResourceName,
                ResourceId = s_NodeId,
                ToolTipTextResourceId = string.Empty,
                ToolTipCascadeUri = string.Empty,
                SortOrder = 0,
                CellDescriptionFactory = new CelldescriptionFactory()
            };

            var columnNodeType = new BrowsableGridColumnInfo
            {
                ColumnName = "Type",
                ColumnWidth = 100,
                ResourceAssemblyName = s_ResourcePath,
                ResourceName = s_ResourceName,
                ResourceId = s_NodeType,
                ToolTipTextResourceId = string.Empty,
                ToolTipCascadeUri = string.Empty,
                SortOrder = 0,
                CellDescriptionFactory = new CelldescriptionFactory()
            };

            var columnNodeAccessLevel = new BrowsableGridColumnInfo
            {
                ColumnName = "AccessLevel",
                ColumnWidth = 75,
                ResourceAssemblyName = s_ResourcePath,
                ResourceName = s_ResourceName,
                ResourceId = s_NodeAccessLevel,
                ToolTipTextResourceId = string.Empty,
                ToolTipCascadeUri = string.Empty,
                SortOrder = 0,
                CellDescriptionFactory = new CelldescriptionFactory()
            };

            var columnDescription = new BrowsableGridColumnInfo
            {
                ColumnName = "Description",
                ColumnWidth = 150,
                ResourceAssemblyName = s_ResourcePath,
                ResourceName = s_ResourceName,
                ResourceId = s_Description,
                ToolTipTextResourceId = string.Empty,
                ToolTipCascadeUri = string.Empty,
                SortOrder = 0,
                CellDescriptionFactory = new CelldescriptionFactory()
            };

            // The list order, not the declaration order, sets the column sequence: NodeName, Type,
            // AccessLevel, NodeId, Description. Every SortOrder is 0.
            return new List<BrowsableGridColumnInfo>
            {
                columnInfo,
                columnNodeType,
                columnNodeAccessLevel,
                columnNodeId,
                columnDescription,
            };
        }
        #endregion

        #region Constants of Mine
        /// <summary>
        /// Resource assembly and resource name shared by every column's resource lookup.
        /// </summary>
        private const string s_ResourcePath = "Siemens.Welrator.OpcUa.Ui";
        private const string s_ResourceName = "Siemens.Welrator.OpcUa.Resources.ClientEditor";
        private const string s_NodeAccessLevel = "NodeAccessLevel";
        private const string s_NodeName = "NodeName";
        private const string s_NodeId = "NodeId";
        private const string s_NodeType = "NodeType";
        private const string s_Description = "NodeDescription";
        private const string s_BrowseName = "BrowseName";
        #endregion

        #region Fields
        /// <summary>
        /// Keys must match the ColumnName values from CreateColumnInfos, so "Type" and
        /// "AccessLevel" appear here as literals rather than as the resource ids. A null value
        /// means the lookup succeeds and returns null.
        /// </summary>
        readonly Dictionary<string, CellEditor> m_CellEditors = new Dictionary<string, CellEditor>
        {
            { s_NodeId, null },
            { "AccessLevel", null }, 
            { s_NodeName, null }, 
            { "Type", null },
            { "Description", null },
            { s_BrowseName, null },
        };

        /// <summary>
        /// Same keys as m_CellEditors; keep both tables in step when a column is added or renamed.
        /// </summary>
        readonly Dictionary<string, CellPainter> m_CellPainters = new Dictionary<string, CellPainter>
        {
            { s_NodeId, null},
            { "AccessLevel", null},
            { s_NodeName, null },
            { "Type", null},
            { "Description", null},
            { s_BrowseName, null},

        };
        #endregion
    }
}
