// Part of the stand-in for the host framework.
using Siemens.Welrator.PlcLanguages.Public.BlockInterface;

namespace Siemens.Welrator.PlcLanguages.PLInterface.PLDebug
{
    public interface IDebugDevice
    {
        bool CanJob(JobType jobType);
        IDebugJob CreateJob(JobType jobType);
        IDebugDataAddress CreateDataAddress(IMember member);
    }
}
