using System;

namespace Siemens.Welrator.OpcUa.BusinessLogic
{
    public interface IReadList
    {
        string CoreObjectId { get; }
        string CorrespondingConfigurationObjectId { get; }
    }
}
