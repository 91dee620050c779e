// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.CommonServices;
using Siemens.Welrator.OpcUa.Base.Bl.Mapper;

namespace Siemens.Automation.Basics.DataBinding
{
    public interface IPropertyContainer : IServiceProvider
    {
        event EventHandler ObjectChanged;
        IList<string> Properties { get; }
        IPropertyAdapter this[string name] { get; }
    }
}
