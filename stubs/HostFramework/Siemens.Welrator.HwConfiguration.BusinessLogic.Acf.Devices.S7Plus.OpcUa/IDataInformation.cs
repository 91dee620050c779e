// Part of the stand-in for the host framework.

namespace Siemens.Welrator.HwConfiguration.BusinessLogic.Acf.Devices.S7Plus.OpcUa
{
    public interface IDataInformation
    {
        T GetData<T>(string dataId);
    }
}
