// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;

namespace Siemens.Welrator.PlcLanguages.Public.BlockInterface
{
    public interface IMemberRoot
    {
        dynamic Base { get; set; }
        IMemberList Children { get; }
    }
}
