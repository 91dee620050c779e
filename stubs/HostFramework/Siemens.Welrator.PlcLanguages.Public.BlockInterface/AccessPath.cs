// Part of the stand-in for the host framework.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Siemens.Welrator.Lang.Common.BlockInterface;

namespace Siemens.Welrator.PlcLanguages.Public.BlockInterface
{
    /// <summary>A path to a member of a block interface, e.g. ConnectionData.ID.</summary>
    public class AccessPath : IEnumerable<AccessPathPart>
    {
        private readonly List<AccessPathPart> m_Parts = new List<AccessPathPart>();

        public AccessPath(params AccessPathPart[] parts)
        {
            m_Parts.AddRange(parts);
        }

        public void Add(AccessPathPart part)
        {
            m_Parts.Add(part);
        }

        public void Add(string name)
        {
            m_Parts.Add(new AccessPathPart(name));
        }

        /// <summary>Adds a part with an array index (e.g. name[3]); a negative index adds the name alone.</summary>
        public void Add(string name, int arrayIndex)
        {
            m_Parts.Add(new AccessPathPart(arrayIndex < 0 ? name : name + "[" + arrayIndex + "]"));
        }

        public IEnumerator<AccessPathPart> GetEnumerator() => m_Parts.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public override string ToString() => string.Join(".", m_Parts.Select(p => p.Name));
    }
}
