// Part of the stand-in for the host framework.
using System.Collections.Generic;

namespace Siemens.Welrator.HwConfiguration.BusinessLogic.Acf.Devices.S7Plus.OpcUa
{
    /// <summary>Hands the data records of a controller's OPC UA configuration to the hardware compile.</summary>
    public interface IDataHandler
    {
        List<IDataInformation> GetDataInformations(string cpuCoreObjectId);
        bool SetDataInformation(IDataInformation dataInfo);
    }
}
