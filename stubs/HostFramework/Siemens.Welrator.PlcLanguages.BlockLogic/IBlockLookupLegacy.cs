// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.PlcLanguages.BlockLogic
{
    public interface IBlockLookupLegacy
    {
        dynamic FindBlockByName(params object[] args);
    }
}
