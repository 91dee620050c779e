// Part of the stand-in for the host framework.
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.CommonServices;
using Siemens.Welrator.OpcUa.Base.Bl.Mapper;
using System.Collections.Generic;
using System;


namespace Siemens.Automation.CommonServices.CommonObjectIdService.Provider
{
    public interface ICommonObjectIdSupport : IServiceProvider
    {
        string ResolverDlcId { get; }
        object WriteId(object commonObject, Siemens.Automation.CommonServices.CommonObjectIdService.CommonObjectIdFormat format, Siemens.Automation.CommonServices.CommonObjectIdService.Provider.ICommonObjectIdWriter writer);
    }
}
