// Part of the stand-in for the host framework.
using System;
using System.ComponentModel;
using Siemens.Automation.Basics.DataBinding;

namespace Siemens.Welrator.OpcUa.Base.Types
{
    /// <summary>The icon shown last in a row: the row it belongs to; its value is the icon set on it.</summary>
    public class FinalIconPropertyAdapter : IPropertyAdapter
    {
        public FinalIconPropertyAdapter(object row)
        {
            Row = row;
        }

        public object Row { get; }

        public string PropertyName => "FinalIcon";

        public event System.EventHandler<PropertyAdapterUpdateEventArgs> PropertyChanged;

        public object PropertyValue { get; set; }

        public void SetValueWithoutCommand(object value) => PropertyValue = value;
    
        public bool ReadOnly => true;
        public TypeConverter TypeConverter => null;
        public object TypeEditor => null;
        public bool Browsable => true;
        public bool Enable => false;
        public object PropertyOwner => Row;
        public Type PropertyType => typeof(object);
    }
}
