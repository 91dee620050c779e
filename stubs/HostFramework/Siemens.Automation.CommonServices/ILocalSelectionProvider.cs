// Part of the stand-in for the host framework.
using System;
using System.Collections;

namespace Siemens.Automation.CommonServices
{
    public interface ILocalSelectionProvider
    {
        event EventHandler SelectionChanged;
        ICollection GetSelectedComponents();
        object PrimarySelection { get; }
        void SetSelection(object anchor, object primary, object[] selection);

        void SetSelection(object source, object primarySelection, ICollection selectedComponents);
    }
}
