// Part of the stand-in for the host framework.
using System;
using System.Collections;

namespace Siemens.Automation.CommonServices
{
    /// <summary>The selection of a view: its primary object and all selected objects.</summary>
    public interface ILocalSelectionProvider
    {
        event EventHandler SelectionChanged;
        object PrimarySelection { get; }
        ICollection GetSelectedComponents();
        void SetSelection(object source, object primarySelection, ICollection selectedComponents);
    }
}
