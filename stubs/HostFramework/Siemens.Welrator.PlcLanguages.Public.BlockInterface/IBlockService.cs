// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.PlcLanguages.BlockLogic;
using System.Collections;

namespace Siemens.Welrator.PlcLanguages.Public.BlockInterface
{
    public interface IBlockService
    {
        IEnumerable GetBlocksByTypeAndSubtype(ICoreObject plc, BlockClass blockClass, string subtype);
    }
}
