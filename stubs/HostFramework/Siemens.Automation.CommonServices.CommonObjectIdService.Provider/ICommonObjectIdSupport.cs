// Part of the stand-in for the host framework.
using System;


namespace Siemens.Automation.CommonServices.CommonObjectIdService.Provider
{
    public interface ICommonObjectIdSupport : IServiceProvider
    {
        string ResolverDlcId { get; }
        object WriteId(object commonObject, Siemens.Automation.CommonServices.CommonObjectIdService.CommonObjectIdFormat format, Siemens.Automation.CommonServices.CommonObjectIdService.Provider.ICommonObjectIdWriter writer);
    }
}
