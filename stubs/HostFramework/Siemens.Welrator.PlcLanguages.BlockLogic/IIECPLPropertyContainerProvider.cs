// Part of the stand-in for the host framework.

namespace Siemens.Welrator.PlcLanguages.BlockLogic
{
    public interface IIECPLPropertyContainerProvider
    {

        IIecplPropertyContainer GetPropertyContainer(IIECPLObject iecplObject, IIecplPropertyContainer iecplPropertyContainer);
    }
}
