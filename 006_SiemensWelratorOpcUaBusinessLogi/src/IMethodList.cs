using System;

namespace Siemens.Welrator.OpcUa.BusinessLogic
{
    public interface IMethodList
    {
        string CoreObjectId { get; }
        string CorrespondingConfigurationObjectId { get; }
    }
}
