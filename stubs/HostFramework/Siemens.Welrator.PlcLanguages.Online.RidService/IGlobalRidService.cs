// Part of the stand-in for the host framework.

namespace Siemens.Welrator.PlcLanguages.Online.RidService
{
    public interface IGlobalRidService
    {
    }
}
