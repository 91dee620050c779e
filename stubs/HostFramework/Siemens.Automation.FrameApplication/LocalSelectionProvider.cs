// Part of the stand-in for the host framework.
using System;
using System.Linq;
using System.Collections;
using Siemens.Automation.CommonServices;

namespace Siemens.Automation.FrameApplication
{
    public class LocalSelectionProvider : ILocalSelectionProvider, IEnumerable
    {

        public object Anchor { get; private set; }

        public object Primary { get; private set; }

        public object[] Selection { get; private set; } = new object[0];

        public void SetSelection(object anchor, object primary, object[] selection)
        {
            Anchor = anchor;
            Primary = primary;
            Selection = selection ?? new object[0];
        }

        public ICollection GetSelectedComponents() => m_Selected;

        public object PrimarySelection { get; set; }

        public event EventHandler SelectionChanged;

        private ICollection m_Selected = new ArrayList();

        public object Source { get; private set; }

        public void SetSelection(object source, object primarySelection, ICollection selectedComponents)
        {
            Source = source;
            PrimarySelection = primarySelection;
            m_Selected = selectedComponents ?? new ArrayList();
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        public Siemens.Automation.CommonServices.IDomainSelectionProvider DomainSelection => null;

        /// <summary>The object worked on: the source of the last selection.</summary>
        public object WorkedOnObject => Source;

        public int SelectionCount => m_Selected.Count;

        public bool IsPrimaryBasedMultiSelection { get; private set; }

        public event EventHandler SelectionChanging;

        public event EventHandler DelayedSelectionChanged;

        public bool GetComponentSelected(object component) => m_Selected.Cast<object>().Contains(component);

        public bool IsTypeSelected(Type type) => m_Selected.Cast<object>().Any(type.IsInstanceOfType);

        public void SetSelection(object primarySelection, object workedOnObject, ICollection selectedComponents, bool isPrimaryBasedMultiSelection)
        {
            SelectionChanging?.Invoke(this, EventArgs.Empty);
            IsPrimaryBasedMultiSelection = isPrimaryBasedMultiSelection;
            SetSelection(workedOnObject, primarySelection, selectedComponents);
            DelayedSelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        public void SetSelectedComponents(ICollection components) => SetSelection(Source, null, components);

        public void SetSelectedComponents(ICollection components, System.ComponentModel.Design.SelectionTypes selectionType) => SetSelectedComponents(components);

        /// <summary>Adds one object to the selection.</summary>
        public void Add(object component) => m_Selected = new ArrayList(m_Selected) { component };

        public IEnumerator GetEnumerator() => m_Selected.GetEnumerator();
    }
}
