// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;

namespace Siemens.Automation.Basics.DataBinding
{
    public interface IPropertyContainer
    {
        event EventHandler ObjectChanged;
        IList<string> Properties { get; }
        IPropertyAdapter this[string name] { get; }
    }
}
