// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.Basics.DataBinding
{
    public interface IPropertyAdapter
    {
        string PropertyName { get; }
        object PropertyValue { get; set; }
        void SetValueWithoutCommand(object value);
    }
}
