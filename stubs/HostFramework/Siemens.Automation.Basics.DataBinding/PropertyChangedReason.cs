// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.Basics.DataBinding
{
    [Flags]
    public enum PropertyChangedReason
    {
        None = 0,
        Value = 1,
        ErrorState = 2,
        Unit = 4,
        ValueRange = 8,
        ChangedInspectableProperty = 16,
        ContextChanged = 32,
        SourceChanged = 64,
        WriteValue = 128,
        Full = Value | ErrorState | Unit | ValueRange | ChangedInspectableProperty,
        All = Full | ContextChanged | SourceChanged | WriteValue,

        OnlineState,

        SectionRelated,

        ControlValue,

        CompleteValue,

        PropertyChange,

        CollectionChanged,

        Any,

        ValueUpdate,

        ListItemsUpdated,

        Forced,

        ValueChangedDueToErrorInProperty,

        CalculatedValuesChangedExtern,

        PropertyValue,

        Editor,

        Other,

        ValueChanged,

        PropertyDescriptionRebuild,

        AllChanges,

        Browsable,

        Controls,

        PropertyValueChanged,

        EnableStateChanged
    }
}
