// Part of the stand-in for the host framework.

namespace Siemens.Welrator.PlcLanguages.PLInterface.PLDebug
{
    public enum TriggerMode
    {
        Once,
        Cyclic
    }
}
