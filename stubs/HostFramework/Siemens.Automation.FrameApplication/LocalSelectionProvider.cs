// Part of the stand-in for the host framework.
using System;
using System.Collections;
using Siemens.Automation.CommonServices;

namespace Siemens.Automation.FrameApplication
{
    /// <summary>Holds the selection of a view and tells when it changes.</summary>
    public class LocalSelectionProvider : ILocalSelectionProvider
    {
        private ICollection m_Selected = new ArrayList();

        public event EventHandler SelectionChanged;

        public object Source { get; private set; }

        public object PrimarySelection { get; private set; }

        public ICollection GetSelectedComponents() => m_Selected;

        public void SetSelection(object source, object primarySelection, ICollection selectedComponents)
        {
            Source = source;
            PrimarySelection = primarySelection;
            m_Selected = selectedComponents ?? new ArrayList();
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
