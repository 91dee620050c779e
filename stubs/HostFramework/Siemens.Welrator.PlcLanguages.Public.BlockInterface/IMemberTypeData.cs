// Part of the stand-in for the host framework.

using System;
using System.Collections.Generic;
namespace Siemens.Welrator.PlcLanguages.Public.BlockInterface
{
    public interface IMemberTypeData
    {
        string DisplayName { get; }
    }
}
