// Part of the stand-in for the host framework.

using System;
using System.Collections.Generic;
namespace Siemens.Welrator.Lang.Blocks.DOLExternal
{
    public enum TargetEnvironment
    {
        None,
        OFCR,
        OFOP,
        OFTE
    }
}
