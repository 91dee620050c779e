// Part of the stand-in for the host framework.
using Siemens.Welrator.Lang.Common.BlockInterface;
using System.Collections;
using System.Collections.Generic;

namespace Siemens.Welrator.PlcLanguages.Public.BlockInterface
{
    public class AccessPath : IEnumerable<AccessPathPart>
    {
        public static dynamic FromMember(params object[] args) => (args[0] as BlockMember)?.AccessPath;

        public virtual void Add(object p0, object p1) { }

        public virtual void Add(object p0) { }

        private AccessPath(string path)
        {
            Path = path;
        }

        public string Path { get; }

        public static AccessPath FromString(string path) => new AccessPath(path);

        public override string ToString() => Path;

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
    }
}
