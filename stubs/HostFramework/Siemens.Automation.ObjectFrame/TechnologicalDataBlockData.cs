// Part of the stand-in for the host framework.

using System;
using System.Collections.Generic;
namespace Siemens.Automation.ObjectFrame
{
    public static class TechnologicalDataBlockData
    {
        public const string TypeId = "TechnologicalDataBlock";
        public const string FullName = "TechnologicalDataBlock";
    }
}
