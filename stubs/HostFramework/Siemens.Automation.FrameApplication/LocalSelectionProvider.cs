// Part of the stand-in for the host framework.
using System;
using System.Collections;
using Siemens.Automation.CommonServices;

namespace Siemens.Automation.FrameApplication
{
    public class LocalSelectionProvider : ILocalSelectionProvider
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

        public object PrimarySelection { get; private set; }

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
    }
}
