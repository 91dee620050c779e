// Part of the stand-in for the host framework.
using Siemens.Welrator.OpcUa.Base.Bl.Mapper;
using Siemens.Automation.CommonServices;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics;
using System;
using System.Collections.Generic;

namespace Siemens.Automation.FrameApplication.ViewManager
{
    public interface IWorkingContextProvider
    {

        IWorkingContext WorkingContext { get; }
    }
}
