// Part of the stand-in for the host framework.
using Siemens.Welrator.OpcUa.Base.Bl.Mapper;
using Siemens.Automation.CommonServices;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.Basics.Browsing;
using System;
using System.Collections.Generic;
using Siemens.Automation.Basics;

namespace Siemens.Automation.FrameApplication.ViewManager
{
    public interface IWorkingContextProvider
    {

        IWorkingContext WorkingContext { get; }
    }
}
