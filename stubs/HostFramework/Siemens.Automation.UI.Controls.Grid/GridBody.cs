// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Siemens.Automation.UI.Controls.Grid
{
    /// <summary>
    /// The body of a grid: its rows (from the grid data), their expanded state, the selection and
    /// the layout; the base control shows the rows in a list.
    /// </summary>
    public class GridBody : IGridStockLayout, IGridEdit, IGridTreeListView
    {
        private readonly HashSet<object> m_Expanded = new HashSet<object>();

        public GridBody()
        {
            BaseControl = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
        }

        /// <summary>The control that shows the rows.</summary>
        public Control BaseControl { get; }

        /// <summary>The rows of the grid, as its view data hands them out.</summary>
        public IViewData GridData { get; set; }

        public SelectionManager SelectionManager { get; } = new SelectionManager();

        public GridLayout GridLayout { get; } = new GridLayout();

        public ViewMode GridViewMode { get; set; }

        public bool DisplayIndentations { get; set; }

        public List<Column> Columns { get; } = new List<Column>();

        public List<object> Rows { get; } = new List<object>();

        public IGridScrolling ScrollManager => null;

        public event EventHandler<GridMouseEventArgs> GridMouseDown;

        public event EventHandler<GridMouseEventArgs> GridMouseDoubleClick;

        public event EventHandler<ListViewEnterKeyDownEventArgs> ListViewEnterKeyDown;

        /// <summary>Reads the rows from the grid data again and shows them.</summary>
        public void Rebuild()
        {
            Rows.Clear();
            int count = GridData?.GetRowCount() ?? 0;
            for (int i = 0; i < count; i++)
            {
                Rows.Add(GridData.RowFromIndex(i));
            }
            if (BaseControl is ListBox list)
            {
                list.BeginUpdate();
                list.Items.Clear();
                foreach (object row in Rows)
                {
                    list.Items.Add(string.Join("\t", Columns.Select(column => CellText(row, column.Identifier as string))));
                }
                list.EndUpdate();
            }
        }

        /// <summary>The text a cell shows: the value of the row's property named after the column, a value not a text as its type converter writes it.</summary>
        private static string CellText(object row, string column)
        {
            Siemens.Automation.Basics.DataBinding.IPropertyAdapter property = IBrowsableExtender.PropertyAdapter(row as Siemens.Automation.Basics.Browsing.IBrowsable, column);
            object value = property?.PropertyValue;
            return value as string ?? (value == null ? string.Empty : property.TypeConverter?.ConvertToString(value) ?? value.ToString());
        }

        public void ExpandRow(object row)
        {
            m_Expanded.Add(row);
            (GridData as StandardViewData)?.ExpandRow(row);
        }

        public void CollapseRow(object row)
        {
            m_Expanded.Remove(row);
            (GridData as StandardViewData)?.CollapseRow(row);
        }

        public bool IsRowExpanded(object row)
        {
            return m_Expanded.Contains(row);
        }

        public void ExpandAllRows()
        {
            GridData?.ExpandAllRows();
            Rebuild();
            foreach (object row in Rows)
            {
                m_Expanded.Add(row);
            }
        }

        public void CollapseAllRows()
        {
            m_Expanded.Clear();
            GridData?.CollapseAllRows();
            Rebuild();
        }

        /// <summary>The cell being edited: its column and row.</summary>
        public Tuple<string, object> EditedCell { get; private set; }

        public void EditCell(string columnIdentifier, object row, EditModes editMode)
        {
            EditedCell = Tuple.Create(columnIdentifier, row);
        }

        /// <summary>Rows are shown again only at EndUpdate.</summary>
        public void BeginUpdate()
        {
        }

        public void EndUpdate()
        {
            Rebuild();
        }

        public void RemoveDisplayHierarchy()
        {
            DisplayIndentations = false;
        }

        /// <summary>Shows the hierarchy (the indentations) no longer in the named column.</summary>
        public void RemoveDisplayHierarchy(string columnName)
        {
            RemoveDisplayHierarchy();
        }

        /// <summary>Raises the mouse and key events, as a user's clicks on a row would.</summary>
        public void RaiseGridMouseDown(GridMouseEventArgs args) => GridMouseDown?.Invoke(this, args);

        public void RaiseGridMouseDoubleClick(GridMouseEventArgs args) => GridMouseDoubleClick?.Invoke(this, args);

        public void RaiseListViewEnterKeyDown(ListViewEnterKeyDownEventArgs args) => ListViewEnterKeyDown?.Invoke(this, args);

        /// <summary>Raised when the user asks to delete the selected rows.</summary>
        public event Siemens.Welrator.HwConfiguration.Basics.Basics.DeleteRequestedEventHandler DeleteRequested;

        public void RaiseDeleteRequested(SelectEventArgs args) => DeleteRequested?.Invoke(this, args);

        dynamic IGridEdit.EditCell(params object[] args)
        {
            EditCell(args[0] as string, args[1], args.Length > 2 && args[2] is EditModes mode ? mode : default(EditModes));
            return null;
        }

        /// <summary>
        /// The user types text into the cell being edited and leaves it, as the grid's cell editor takes it: the cell's
        /// property validates the text and takes it when valid. Returns null when taken, else the error the property reports.
        /// </summary>
        public string TypeIntoEditedCell(string text)
        {
            if (EditedCell == null)
            {
                return "no cell in edit";
            }
            Siemens.Automation.Basics.DataBinding.IPropertyAdapter property = Siemens.Automation.Basics.Browsing.BrowsableAccess.PropertyAdapter(EditedCell.Item2 as Siemens.Automation.Basics.Browsing.IBrowsable, EditedCell.Item1);
            if (property == null)
            {
                return "no property " + EditedCell.Item1;
            }
            var validator = property as Siemens.Automation.Basics.DataBinding.IPropertyValidateValue
                ?? (property as IServiceProvider)?.GetService(typeof(Siemens.Automation.Basics.DataBinding.IPropertyValidateValue)) as Siemens.Automation.Basics.DataBinding.IPropertyValidateValue;
            var error = new Siemens.Automation.Basics.DataBinding.ErrorInfo();
            if (validator != null && !validator.ValidateValue(text, null, System.Globalization.CultureInfo.CurrentUICulture, error))
            {
                return error.ErrorState + ": " + error.ErrorDescription;
            }
            property.PropertyValue = text;
            return null;
        }

        dynamic IGridTreeListView.ExpandRow(params object[] args)
        {
            ExpandRow(args.Length > 0 ? args[0] : null);
            return null;
        }

        dynamic IGridTreeListView.ExpandAllRows(params object[] args)
        {
            ExpandAllRows();
            return null;
        }
    }
}
