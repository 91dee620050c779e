using System;

namespace Siemens.Welrator.OpcUa.BusinessLogic.DataHandler
{
    public interface IMethodList
    {
        string CoreObjectId { get; }
        string CorrespondingConfigurationObjectId { get; }
    }
}
