// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.PlcLanguages.Public.BlockInterface
{
    public class MemberUtilities
    {
        public static dynamic AddChild(params object[] args) => null;
        public static dynamic SetHmiFlags(params object[] args) => null;
    }
}
