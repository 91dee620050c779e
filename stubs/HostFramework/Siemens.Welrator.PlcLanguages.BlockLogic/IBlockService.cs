// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.PlcLanguages.BlockLogic
{
    public interface IBlockService
    {
        dynamic CreateUserDataType(params object[] args);
        dynamic FindBlockByName(params object[] args);
        dynamic GetBlocksByTypeAndLanguage(params object[] args);
        dynamic GetUniqueName(params object[] args);
    }
}
