// Part of the stand-in for the host framework.
using System.ComponentModel;
using Siemens.Automation.Basics.DataBinding;
using System;

namespace Siemens.Welrator.OpcUa.Base.Types
{
    /// <summary>
    /// PropertyChanged is never raised; GetService gives this adapter only for types it implements,
    /// else null.
    /// </summary>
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

        public Type PropertyType { get; set; }

        public bool Enable { get; set; }

        public object TypeEditor { get; set; }

        public bool ReadOnly { get; set; }

        public bool Browsable { get; set; }

        public TypeConverter TypeConverter { get; set; }

        public object PropertyOwner { get; set; }

        public object GetService(Type serviceType) => serviceType.IsInstanceOfType(this) ? this : null;
    }
}
