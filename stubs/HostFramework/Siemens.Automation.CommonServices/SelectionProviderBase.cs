// Part of the stand-in for the host framework.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Linq;

namespace Siemens.Automation.CommonServices
{
    /// <summary>A selection kept in memory: the selected objects, the primary one and the object worked on.</summary>
    public class SelectionProviderBase : ILocalSelectionProvider, IEnumerable
    {
        private readonly List<object> m_Selected = new List<object>();
        private object m_PrimarySelection;

        public event EventHandler SelectionChanging;
        public event EventHandler SelectionChanged;
        public event EventHandler DelayedSelectionChanged;

        public IDomainSelectionProvider DomainSelection => null;

        public bool IsPrimaryBasedMultiSelection { get; private set; }

        public int SelectionCount => m_Selected.Count;

        public object WorkedOnObject { get; private set; }

        /// <summary>The first selected object unless one was set.</summary>
        public object PrimarySelection
        {
            get { return m_PrimarySelection ?? m_Selected.FirstOrDefault(); }
            set { SetSelection(value, WorkedOnObject, new[] { value }); }
        }

        /// <summary>Adds one object to the selection.</summary>
        public void Add(object component)
        {
            m_Selected.Add(component);
        }

        public IEnumerator GetEnumerator() => m_Selected.GetEnumerator();

        public ICollection GetSelectedComponents()
        {
            return m_Selected.ToList();
        }

        public bool GetComponentSelected(object component)
        {
            return m_Selected.Contains(component);
        }

        public bool IsTypeSelected(Type type)
        {
            return m_Selected.Any(type.IsInstanceOfType);
        }

        public void SetSelectedComponents(ICollection components)
        {
            SetSelection(null, WorkedOnObject, components);
        }

        public void SetSelectedComponents(ICollection components, SelectionTypes selectionType)
        {
            SetSelection(null, WorkedOnObject, components);
        }

        public void SetSelection(object primarySelection, object workedOnObject, ICollection selectedComponents)
        {
            SetSelection(primarySelection, workedOnObject, selectedComponents, false);
        }

        public void SetSelection(object primarySelection, object workedOnObject, ICollection selectedComponents, bool isPrimaryBasedMultiSelection)
        {
            SelectionChanging?.Invoke(this, EventArgs.Empty);
            m_Selected.Clear();
            if (selectedComponents != null)
            {
                m_Selected.AddRange(selectedComponents.Cast<object>().Where(o => o != null));
            }
            m_PrimarySelection = primarySelection;
            WorkedOnObject = workedOnObject;
            IsPrimaryBasedMultiSelection = isPrimaryBasedMultiSelection;
            SelectionChanged?.Invoke(this, EventArgs.Empty);
            DelayedSelectionChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
