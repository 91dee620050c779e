// Part of the stand-in for the host framework.
using System.Collections.Generic;

namespace Siemens.Automation.ObjectFrame.Meta
{
    /// <summary>The id of a core-object type: a number given to each type name on first use.</summary>
    public class TypeId
    {
        private static readonly Dictionary<string, TypeId> s_Ids = new Dictionary<string, TypeId>();

        private TypeId(string name, int id)
        {
            Name = name;
            Id = id;
        }

        public string Name { get; }

        public int Id { get; }

        public static TypeId Of(string name)
        {
            lock (s_Ids)
            {
                if (!s_Ids.TryGetValue(name ?? string.Empty, out TypeId typeId))
                {
                    typeId = new TypeId(name, s_Ids.Count + 1);
                    s_Ids[name ?? string.Empty] = typeId;
                }
                return typeId;
            }
        }

        public override string ToString() => Name;
    }
}
