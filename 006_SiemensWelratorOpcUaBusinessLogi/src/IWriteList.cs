using System;

namespace Siemens.Welrator.OpcUa.BusinessLogic
{
    public interface IWriteList
    {
        string CoreObjectId { get; }
        string CorrespondingConfigurationObjectId { get; }
    }
}
