// Part of the stand-in for the host framework.

namespace Siemens.Welrator.HwConfiguration.Basics.Acf
{
    public interface IAcf
    {
    }
}
