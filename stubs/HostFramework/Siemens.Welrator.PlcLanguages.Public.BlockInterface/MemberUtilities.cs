// Part of the stand-in for the host framework.
using System.Collections.Generic;

namespace Siemens.Welrator.PlcLanguages.Public.BlockInterface
{
    public class MemberUtilities
    {
        public static dynamic AddChild(params object[] args) => null;
        public static dynamic SetHmiFlags(params object[] args) => null;

        public static IEnumerable<IMember> RecursiveAll<T0>(object p0, object p1) { return default(IEnumerable<IMember>); }
    }
}
