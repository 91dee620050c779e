// Part of the stand-in for the host framework.
using System;

using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.CommonServices;
using Siemens.Welrator.OpcUa.Base.Bl.Mapper;
using System.Collections.Generic;

namespace Siemens.Automation.Basics.DataBinding
{
    public interface IPropertyContainer
    {
        event EventHandler ObjectChanged;
        IPropertyAdapter this[string name] { get; }
        IList<string> Properties { get; }
    }
}
