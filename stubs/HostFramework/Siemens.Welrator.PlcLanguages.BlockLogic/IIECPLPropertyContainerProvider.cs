// Part of the stand-in for the host framework.

using System;
using System.Collections.Generic;
namespace Siemens.Welrator.PlcLanguages.BlockLogic
{
    public interface IIECPLPropertyContainerProvider
    {

        IIecplPropertyContainer GetPropertyContainer(IIECPLObject iecplObject, IIecplPropertyContainer iecplPropertyContainer);
    }
}
