// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;

namespace Siemens.Automation.Basics.DataBinding
{
    public interface IPropertyContainerExtender : IPropertyContainer, IServiceProvider
    {

        event EventHandler ObjectChanged;

        IList<string> Properties { get; }

        IPropertyAdapter this[string name] { get; }
    }
}
