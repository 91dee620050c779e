/*
 * Describes the columns of the tree view grid and picks a cell editor and painter for each column
 * by its name. OnCreateColumnInfos hands back the list built by CreateColumnInfos, while
 * OnCreateEditor and OnCreatePainter look a column's name up in two fixed tables keyed by the same
 * names. Each column built here gets its own TreeNodeDescriptionFactory bound to the stored view.
 * OpcUaTreeViewCustomViewDataSupport registers the same kind of factory for the node and state
 * column names.
 */
using System.Collections.Generic;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.CommonServices;
using Siemens.Automation.CommonServices.GenericBrowser;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.FrameApplication.BrowsableGridSupport;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.GridSupport.CellDescriptionFactories;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.GridSupport.CellDescriptionFactories;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.GridSupport.GridTreeViewSupport
{
    /// <summary>
    /// Column support for OPC browse views. Sets editors, painters, cell description factories.
    /// </summary>
    internal class OpcUaTreeViewColumnSupport : StandardColumnSupport
    {
        #region Members

        /// <summary>
        /// The view of this column support, used by the column factories.
        /// </summary>
        private IView m_View;

        /// <summary>
        /// Resource path for displayed tree columns
        /// </summary>
        private const string ResourcePath = @"Siemens.Welrator.OpcUa.Ui";

        /// <summary>
        /// Resource dictionary for displayed tree columns
        /// </summary>
        private const string ResourceName = @"Siemens.Welrator.OpcUa.Resources.ClientEditor";

        // the editors per column
        private readonly Dictionary<string, CellEditor> m_CellEditors = new Dictionary<string, CellEditor>
            {
                {"TreeViewNodeColumn", null},
                {"TreeViewStateNodeColumn", null},
                {"TreeViewEmptyColumn", new StringCellEditor()}
            };

        // the painters per column
        private readonly Dictionary<string, CellPainter> m_CellPainters = new Dictionary<string, CellPainter>
            {
                {"TreeViewNodeColumn", null},
                {"TreeViewStateNodeColumn", null},
                {"TreeViewEmptyColumn", new StringCellPainter()}
            };

        #endregion

        #region constructor


        /// <summary>
        /// Initializes a new instance of the <see cref="OpcUaTreeViewColumnSupport"/> class.
        /// </summary>
        /// <param name="rootObjectsParent">The root objects parent.</param>
        /// <param name="genericBrowser">The generic browser.</param>
        /// <param name="view">The view.</param>
        public OpcUaTreeViewColumnSupport(IBrowsable rootObjectsParent, IGenericBrowser genericBrowser, IView view)
            : base(rootObjectsParent, genericBrowser)
        {
            // The view is kept only to build the TreeNodeDescriptionFactory of each column in
            // CreateColumnInfos.
            m_View = view;
        }

        #endregion

        #region StandardColumnSupport Overrides

        /// <summary>
        /// Needs to be overwritten to create the column definitions.
        /// </summary>
        /// <returns>Column infos</returns>
        protected override IList<BrowsableGridColumnInfo> OnCreateColumnInfos()
        {
            // A fresh list is built on each call, so every call yields new column info and factory
            // objects.
            return CreateColumnInfos();
        }

        /// <summary>
        /// A column listed in m_CellEditors gets exactly what the table holds. The node and state
        /// columns get null, because TryGetValue succeeds with a null value, and
        /// TreeViewEmptyColumn gets the same StringCellEditor instance on every call. Any other
        /// name, such as TreeViewStateNodeExtColumn, falls back to a new StringCellEditor.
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
        /// Needs to be overwritten to create CellPainter.
        /// </summary>
        protected override CellPainter OnCreatePainter(BrowsableGridColumnInfo columnInfo)
        {
            string columnName = columnInfo.ColumnName;

            // This is the same lookup as for editors. The two tree columns get a null painter,
            // TreeViewEmptyColumn shares one StringCellPainter, and unlisted names get a new
            // StringCellPainter each time.
            if (!m_CellPainters.TryGetValue(columnName, out CellPainter painter))
            {
                return new StringCellPainter();
            }


            return painter;
        }
        #endregion

        #region private members

        /// <summary>
        /// create and return a list of configured columns
        /// </summary>
        private IList<BrowsableGridColumnInfo> CreateColumnInfos()
        {
            // The name column displays the hierarchy, starts 150 wide, has sort order 0 and may
            // auto-fill. It is described by resource id NodeName in ResourceName from the
            // ResourcePath assembly.
            BrowsableGridColumnInfo ci1 = new BrowsableGridColumnInfo
            {
                ColumnName = "TreeViewNodeColumn",
                ColumnWidth = 150,
                ResourceAssemblyName = ResourcePath,
                ResourceName = ResourceName,
                ResourceId = "NodeName",
                ToolTipTextResourceId = "",
                ToolTipCascadeUri = "",
                DisplaysHierarchy = true,
                SortOrder = 0,
                AllowAutoFillout = true, 
                CellDescriptionFactory = new TreeNodeDescriptionFactory(m_View)
            };

            // The state column is a fixed 19-wide, picture-only column with an empty caption and
            // is locked to the right. It cannot be resized, hidden or optimized.
            BrowsableGridColumnInfo ci2 = new BrowsableGridColumnInfo
            {
                ColumnName = "TreeViewStateNodeColumn",
                ColumnWidth = 19,
                DisplayStyle = ColumnDisplayStyle.ShowOnlyPicture,
                Caption = new MultiLanguageString(string.Empty),
                AllowResize = false,
                CanChangeVisibility = false,
                CanBeOptimized = false,
                RightLock = true,
                CellDescriptionFactory = new TreeNodeDescriptionFactory(m_View)
            };

            BrowsableGridColumnInfo ci3 = new BrowsableGridColumnInfo
            {
                ColumnName = "TreeViewStateNodeExtColumn",
                ColumnWidth = 1,
                DisplayStyle = ColumnDisplayStyle.ShowOnlyPicture,
                Caption = new MultiLanguageString(string.Empty),
                AllowResize = false,
                CanChangeVisibility = false,
                CanBeOptimized = false,
                RightLock = true,
                CellDescriptionFactory = new TreeNodeDescriptionFactory(m_View)
            };

            // The grid receives the node column followed by the state column, in this order.
            return new List<BrowsableGridColumnInfo> { ci1, ci2 };
        }

        #endregion
    }
}
