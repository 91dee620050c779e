// Part of the stand-in for the host framework.

using System;
using System.Collections;
namespace Siemens.Automation.FrameApplication
{
    public interface ISelectionProvider
    {
        object PrimarySelection { get; set; }
        Siemens.Automation.CommonServices.IDomainSelectionProvider DomainSelection { get; }
        object WorkedOnObject { get; }

        bool GetComponentSelected(object component);

        void SetSelection(object primarySelection, object workedOnObject, ICollection selectedComponents);

        void SetSelection(object primarySelection, object workedOnObject, ICollection selectedComponents, bool isPrimaryBasedMultiSelection);

        bool IsTypeSelected(Type type);

        ICollection GetSelectedComponents();

        void SetSelectedComponents(ICollection components);

        void SetSelectedComponents(ICollection components, System.ComponentModel.Design.SelectionTypes selectionType);

        int SelectionCount { get; }

        bool IsPrimaryBasedMultiSelection { get; }

        event EventHandler SelectionChanging;

        event EventHandler SelectionChanged;

        event EventHandler DelayedSelectionChanged;
    }
}
