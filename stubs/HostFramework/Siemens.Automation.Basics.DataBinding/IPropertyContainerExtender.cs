// Part of the stand-in for the host framework.
using System;

using Siemens.Automation.Basics.DataBinding;
using System.Collections.Generic;

namespace Siemens.Automation.Basics.DataBinding
{
    public interface IPropertyContainerExtender
    {
        event EventHandler ObjectChanged;
        IList<string> Properties { get; }
        IPropertyAdapter this[string name] { get; }
    }
}
