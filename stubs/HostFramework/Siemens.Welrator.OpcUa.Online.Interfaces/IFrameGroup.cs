// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.OpcUa.Online.Interfaces
{
    public interface IFrameGroup
    {
        dynamic Show(params object[] args);
    }
}
