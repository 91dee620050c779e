// Part of the stand-in for the host framework.
using System;
using System.ComponentModel;

namespace Siemens.Automation.Basics.DataBinding
{
    public interface IPropertyAdapter : IServiceProvider
    {
        object PropertyValue { get; set; }
        TypeConverter TypeConverter { get; }
        object TypeEditor { get; }
        bool ReadOnly { get; }
        bool Browsable { get; }
        bool Enable { get; }
        string PropertyName { get; }
        object PropertyOwner { get; }
        Type PropertyType { get; }
        event EventHandler<PropertyAdapterUpdateEventArgs> PropertyChanged;
        void SetValueWithoutCommand(object value);
    }
}
