// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.PlcLanguages.BlockLogic.IO
{
    public class BlockInterfaceUtility
    {
        public static dynamic GetBlockInterface<T>(params object[] args) => null;
    }
}
