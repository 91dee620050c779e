// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.Lang.Model.BasicTypes
{
    public class EAMTZTagData
    {
        public static dynamic TypeId { get; set; }
    }
}
