// Part of the stand-in for the host framework.
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame.Meta;
using Siemens.Automation.ObjectFrame;
using System;
using System.ComponentModel;

namespace Siemens.Automation.Basics.DataBinding
{
    public interface IPropertyAdapter
    {
        string PropertyName { get; }
        object PropertyValue { get; set; }
        void SetValueWithoutCommand(object value);
        bool ReadOnly { get; }
        TypeConverter TypeConverter { get; }
        object TypeEditor { get; }
        bool Browsable { get; }
        bool Enable { get; }
        event EventHandler<PropertyAdapterUpdateEventArgs> PropertyChanged;
        object PropertyOwner { get; }
        Type PropertyType { get; }
    }
}
