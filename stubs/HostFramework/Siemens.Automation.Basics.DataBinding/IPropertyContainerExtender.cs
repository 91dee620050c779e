// Part of the stand-in for the host framework.
using Siemens.Automation.Basics.DataBinding;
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
