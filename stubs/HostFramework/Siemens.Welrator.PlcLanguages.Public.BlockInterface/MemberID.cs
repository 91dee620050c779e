// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.PlcLanguages.Public.BlockInterface
{
    public class MemberID
    {
        public dynamic HasIndices { get; set; }
        public dynamic IsArrayElement { get; set; }
        public dynamic LastIndex { get; set; }
    }
}
