// Part of the stand-in for the host framework.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace Siemens.Automation.UI.Controls.Grid
{
    /// <summary>
    /// The view data of a grid: its rows are the browsing support's root objects and, below each expanded row, the
    /// children its browsable provider gives (HasChildren / GetChildren of the parent). Rows are read again from the
    /// model whenever the row count is asked; expanding or collapsing a row raises the hierarchy events.
    /// </summary>
    public class StandardViewData : IViewData, IRowHierarchyStateChangeEvents
    {
        private const int MaxDepth = 32;
        private readonly object m_BrowsingSupport;
        private readonly HashSet<object> m_Expanded = new HashSet<object>();
        private readonly HashSet<object> m_Collapsed = new HashSet<object>();
        private bool m_AllExpanded;
        private List<object> m_Rows;

        public StandardViewData(object browsingSupport)
        {
            m_BrowsingSupport = browsingSupport;
        }

        public event EventHandler<RowHierarchyStateChangeEventArgs> Expanded;

        public event EventHandler<RowHierarchyStateChangeEventArgs> Collapsed;

        private object Member(object target, string name) =>
            target?.GetType().GetProperty(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.GetValue(target);

        private object Provide(string method, object row)
        {
            object provider = Member(m_BrowsingSupport, "BrowsableProvider");
            MethodInfo info = provider?.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { typeof(Siemens.Automation.Basics.Browsing.IBrowsable) }, null);
            return row is Siemens.Automation.Basics.Browsing.IBrowsable && info != null ? info.Invoke(provider, new[] { row }) : null;
        }

        private bool IsExpanded(object row) => !m_Collapsed.Contains(row) && (m_AllExpanded || m_Expanded.Contains(row));

        private void Add(List<object> rows, IEnumerable level, int depth)
        {
            foreach (object row in level ?? new object[0])
            {
                rows.Add(row);
                if (depth < MaxDepth && IsExpanded(row) && Provide("HasChildren", row) is bool children && children)
                {
                    Add(rows, Provide("GetChildren", row) as IEnumerable, depth + 1);
                }
            }
        }

        /// <summary>The rows as the grid shows them now.</summary>
        public List<object> Rows
        {
            get
            {
                if (m_Rows == null)
                {
                    var rows = new List<object>();
                    Add(rows, Member(m_BrowsingSupport, "RootObjects") as IEnumerable, 0);
                    m_Rows = rows;
                }
                return m_Rows;
            }
        }

        public int GetRowCount()
        {
            m_Rows = null;
            return Rows.Count;
        }

        public object RowFromIndex(int index) => index >= 0 && index < Rows.Count ? Rows[index] : null;

        public dynamic IndexFromRow(params object[] args) => args.Length > 0 ? Rows.IndexOf(args[0]) : -1;

        public dynamic ExpandAllRows(params object[] args)
        {
            m_AllExpanded = true;
            m_Collapsed.Clear();
            return GetRowCount();
        }

        public dynamic CollapseAllRows(params object[] args)
        {
            m_AllExpanded = false;
            m_Expanded.Clear();
            return GetRowCount();
        }

        public void ExpandRow(object row)
        {
            m_Collapsed.Remove(row);
            m_Expanded.Add(row);
            m_Rows = null;
            Expanded?.Invoke(this, new RowHierarchyStateChangeEventArgs { RowIdentifier = row });
        }

        public void CollapseRow(object row)
        {
            m_Expanded.Remove(row);
            m_Collapsed.Add(row);
            m_Rows = null;
            Collapsed?.Invoke(this, new RowHierarchyStateChangeEventArgs { RowIdentifier = row });
        }

        public object GetService(Type serviceType) => serviceType != null && serviceType.IsInstanceOfType(this) ? this : null;
    }
}
