// Part of the stand-in for the host framework.
using System.Collections.Generic;
using System.Linq;

namespace Siemens.Welrator.PlcLanguages.Public.BlockInterface
{
    /// <summary>The members below a member, in order; found by index or by name.</summary>
    public class MemberList : List<IMember>, IMemberList
    {
        public IMember this[string name] => this.FirstOrDefault(m => m.Name == name);

        public dynamic ForEach(params object[] args)
        {
            if (args.Length == 1 && args[0] is System.Action<IMember> action)
                ForEach(action);
            return null;
        }

        public dynamic Remove(params object[] args) => args.Length == 1 && args[0] is IMember member && base.Remove(member);
    }
}
