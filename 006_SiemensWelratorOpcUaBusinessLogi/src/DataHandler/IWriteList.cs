using System;

namespace Siemens.Welrator.OpcUa.BusinessLogic.DataHandler
{
    public interface IWriteList
    {
        string CoreObjectId { get; }
        string CorrespondingConfigurationObjectId { get; }
    }
}
