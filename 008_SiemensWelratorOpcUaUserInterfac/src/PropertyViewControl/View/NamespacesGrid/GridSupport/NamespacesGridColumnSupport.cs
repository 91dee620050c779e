/*
 * Describes the namespaces grid columns for the browsable grid framework. Each read of ColumnInfos
 * builds a fresh list through CreateColumnInfos, so callers get new BrowsableGridColumnInfo
 * objects every time. Each returned column is marked editable, shows no hierarchy, takes its
 * caption from the PropertyPage resource under its ColumnIdent key and gets its own
 * NamespaceCellDescriptionFactory. No custom editors, painters or default sorter are supplied, as
 * those members return null.
 */
using System.Collections.Generic;
using Siemens.Automation.FrameApplication.BrowsableGridSupport;
using Siemens.Automation.Basics.Browsing;
using OpcUa.Ui.UserInterface.Controller;
using Siemens.Welrator.OpcUa.UserInterface.PropertyViewControl.View.NamespacesGrid.Painters;
using Siemens.Welrator.OpcUa.UserInterface.PropertyViewControl.View.NamespacesGrid.BusinessLogic;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Automation.CommonServices;

namespace Siemens.Welrator.OpcUa.UserInterface.PropertyViewControl.View.NamespacesGrid.GridSupport
{
    class NamespacesGridColumnSupport : Automation.FrameApplication.BrowsableGridSupport.IColumnSupport
    {
        /// <summary>
        /// Builds a new list on every access rather than caching one.
        /// </summary>
        public IList<BrowsableGridColumnInfo> ColumnInfos
        {
            get
            {
                return CreateColumnInfos();
            }
        }

        /// <summary>
        /// Returns null for every column, whatever columnInfo holds.
        /// </summary>
        public CellEditor CreateEditor(BrowsableGridColumnInfo columnInfo)
        {
            return null;
        }

        /// <summary>
        /// Returns null for every column, whatever columnInfo holds.
        /// </summary>
        public CellPainter CreatePainter(BrowsableGridColumnInfo columnInfo)
        {

            return null;
        }

        /// <summary>
        /// Null means no sorter is supplied for the grid's initial order.
        /// </summary>
        public IBrowsingSorter DefaultSorter
        {
            get { return null; }
        }

        /// <summary>
        /// URI and source columns are 300 wide, the two version columns 120.
        /// </summary>
        private static IList<BrowsableGridColumnInfo> CreateColumnInfos()
        {
            // ResourceId reuses the column name, so renaming a key in ColumnIdent changes both the
            // column identity and the resource entry it has to match.
            BrowsableGridColumnInfo td = new BrowsableGridColumnInfo
            {
                ColumnName = ColumnIdent.NamespaceUriColumn,
                ColumnWidth = 300,
                ResourceAssemblyName = "Siemens.Welrator.OpcUa.Ui",
                ResourceName = "Siemens.Welrator.OpcUa.Resources.PropertyPage",
                ResourceId = ColumnIdent.NamespaceUriColumn,
                ReadOnly = false,
                DisplaysHierarchy = false,
                CellDescriptionFactory = new NamespaceCellDescriptionFactory(),
            };
            BrowsableGridColumnInfo e = new BrowsableGridColumnInfo
            {
                ColumnName = ColumnIdent.AvailableVersionColumn,
                ColumnWidth = 120,
                ResourceAssemblyName = "Siemens.Welrator.OpcUa.Ui",
                ResourceName = "Siemens.Welrator.OpcUa.Resources.PropertyPage",
                ResourceId = ColumnIdent.AvailableVersionColumn,
                ReadOnly = false,
                DisplaysHierarchy = false,
                CellDescriptionFactory = new NamespaceCellDescriptionFactory(),
            };

            BrowsableGridColumnInfo de = new BrowsableGridColumnInfo
            {
                ColumnName = ColumnIdent.RequiredVersionColumn,
                ColumnWidth = 120,
                ResourceAssemblyName = "Siemens.Welrator.OpcUa.Ui",
                ResourceName = "Siemens.Welrator.OpcUa.Resources.PropertyPage",
                ResourceId = ColumnIdent.RequiredVersionColumn,
                ReadOnly = false,
                DisplaysHierarchy = false,
                CellDescriptionFactory = new NamespaceCellDescriptionFactory(),
            };
            BrowsableGridColumnInfo eds = new BrowsableGridColumnInfo
            {
                ColumnName = ColumnIdent.SourceColumn,
                ColumnWidth = 300,
                ResourceAssemblyName = "Siemens.Welrator.OpcUa.Ui",
                ResourceName = "Siemens.Welrator.OpcUa.Resources.PropertyPage",
                ResourceId = ColumnIdent.SourceColumn,
                ReadOnly = false,
                DisplaysHierarchy = false,
                CellDescriptionFactory = new NamespaceCellDescriptionFactory(),
            };

            BrowsableGridColumnInfo edsa = new BrowsableGridColumnInfo
            {
                ColumnName = ColumnIdent.ExtraColumn,
                ColumnWidth = 120,
                ResourceAssemblyName = "Siemens.Welrator.OpcUa.Ui",
                ResourceName = "Siemens.Welrator.OpcUa.Resources.PropertyPage",
                ResourceId = ColumnIdent.ExtraColumn,
                ReadOnly = false,
                DisplaysHierarchy = false,
                CellDescriptionFactory = new NamespaceCellDescriptionFactory(),
            };

            // Returns four entries in the order URI, available version, required version, source.
            return new List<BrowsableGridColumnInfo> { td, e, de, eds };
        }


    }
}
