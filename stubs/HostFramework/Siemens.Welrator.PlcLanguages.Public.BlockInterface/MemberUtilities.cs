// Part of the stand-in for the host framework.
using System.Collections.Generic;

namespace Siemens.Welrator.PlcLanguages.Public.BlockInterface
{
    public class MemberUtilities
    {
        /// <summary>Adds a member of the name and type (args: the data view or member, the name, the type name) to a block's member view.</summary>
        public static dynamic AddChild(params object[] args)
        {
            string name = System.Convert.ToString(args[1], System.Globalization.CultureInfo.InvariantCulture);
            string typeName = System.Convert.ToString(args[2], System.Globalization.CultureInfo.InvariantCulture);
            if (args[0] is BlockMember member)
            {
                return member.AddChild(name, typeName);
            }
            return (args[0] as BlockMemberView)?.AddChild(name, typeName);
        }
        public static dynamic SetHmiFlags(params object[] args) => null;

        public static IEnumerable<IMember> RecursiveAll<T0>(object p0, object p1) { return default(IEnumerable<IMember>); }
    }
}
