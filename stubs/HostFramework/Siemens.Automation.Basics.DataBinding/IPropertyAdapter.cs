// Part of the stand-in for the host framework.
using System.ComponentModel;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Meta;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using System;

namespace Siemens.Automation.Basics.DataBinding
{
    public interface IPropertyAdapter
    {
        string PropertyName { get; }
        object PropertyValue { get; set; }
        void SetValueWithoutCommand(object value);
        event EventHandler<PropertyAdapterUpdateEventArgs> PropertyChanged;
    
        bool ReadOnly { get; }
        TypeConverter TypeConverter { get; }
        object TypeEditor { get; }
        bool Browsable { get; }
        bool Enable { get; }
        object PropertyOwner { get; }
        Type PropertyType { get; }
    }
}
