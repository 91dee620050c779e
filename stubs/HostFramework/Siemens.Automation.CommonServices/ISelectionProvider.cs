// Part of the stand-in for the host framework.
using Siemens.Automation.CommonServices;
using Siemens.Automation.ObjectFrame;
using System;
using System.Collections;
using System.ComponentModel.Design;

namespace Siemens.Automation.CommonServices
{
    public interface ISelectionProvider
    {
    
        bool GetComponentSelected(object component);
        void SetSelection(object primarySelection, object workedOnObject, ICollection selectedComponents);
        void SetSelection(object primarySelection, object workedOnObject, ICollection selectedComponents, bool isPrimaryBasedMultiSelection);
        bool IsTypeSelected(Type type);
        ICollection GetSelectedComponents();
        void SetSelectedComponents(ICollection components);
        void SetSelectedComponents(ICollection components, SelectionTypes selectionType);
        object PrimarySelection { get; set; }
        object WorkedOnObject { get; }
        int SelectionCount { get; }
        IDomainSelectionProvider DomainSelection { get; }
        bool IsPrimaryBasedMultiSelection { get; }
        event EventHandler SelectionChanging;
        event EventHandler SelectionChanged;
        event EventHandler DelayedSelectionChanged;
    }
}
