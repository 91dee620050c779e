using System;

namespace Siemens.Welrator.OpcUa.BusinessLogic.DataHandler
{
    public interface IReadList
    {
        string CoreObjectId { get; }
        string CorrespondingConfigurationObjectId { get; }
    }
}
