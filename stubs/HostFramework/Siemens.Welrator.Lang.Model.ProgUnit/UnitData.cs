// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.Lang.Model.ProgUnit
{
    public class UnitData
    {
        public static dynamic FullName { get; set; }
    }
}
