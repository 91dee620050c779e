// Part of the stand-in for the host framework.

namespace Siemens.Welrator.PlcLanguages.PLInterface.PLDebug
{
    public interface IDebugTrigger
    {
        TriggerEvent Event { get; set; }
        void SetMode(TriggerMode mode, int cycleTime);
    }
}
