// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame.Conversion;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.PlcLanguages.BlockLogic
{
    public interface IIECPLConvertHook
    {
        void OnConvert(ICoreObject convertedObject, IConvertInfo conversionInfo);
    }
}
