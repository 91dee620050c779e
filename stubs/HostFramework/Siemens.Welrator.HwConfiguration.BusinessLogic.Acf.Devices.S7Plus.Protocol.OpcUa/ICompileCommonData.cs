// Part of the stand-in for the host framework.
namespace Siemens.Welrator.HwConfiguration.BusinessLogic.Acf.Devices.S7Plus.Protocol.OpcUa
{
    public interface ICompileCommonData
    {
        bool RebuildAll { get; }
    }
}
