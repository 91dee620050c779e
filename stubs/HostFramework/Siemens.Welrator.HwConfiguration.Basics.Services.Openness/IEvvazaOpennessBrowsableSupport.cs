// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.Basics.Browsing;

namespace Siemens.Welrator.HwConfiguration.Basics.Services.Openness
{
    public interface IEvvazaOpennessBrowsableSupport
    {
        IBrowsable GetOpennessDeviceItemBrowsable(ICoreObject coreObject);
        bool GetOpennessDeviceItemInformation(IBrowsable browsable, out ICoreObject coreObject);
    }
}
