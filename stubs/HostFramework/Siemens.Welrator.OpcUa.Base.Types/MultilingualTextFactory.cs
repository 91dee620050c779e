// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.OpcUa.Base.Types
{
    public class MultilingualTextFactory
    {
        public static dynamic CreateStringBased(params object[] args) => null;
    }
}
