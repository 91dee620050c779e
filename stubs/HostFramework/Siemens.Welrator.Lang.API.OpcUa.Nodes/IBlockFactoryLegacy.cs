// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.Lang.API.OpcUa.Nodes
{
    public interface IBlockFactoryLegacy
    {
        dynamic CreateDatablock(params object[] args);
        dynamic GetUniqueName(params object[] args);
    }
}
