// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.Lang.Model.BasicTypes
{
    public class TechnologicalDataBlockData
    {
        public static dynamic TypeId { get; set; }
    }
}
