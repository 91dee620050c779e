// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.OpcUa.Base.Transformation
{
    /// <summary>Which clipboard objects a read returns: the selected ones, all, or those of the extended role.</summary>
    public class ClipboardObjectRoleFilter
    {
        private ClipboardObjectRoleFilter(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public static ClipboardObjectRoleFilter MatchSelected { get; } = new ClipboardObjectRoleFilter(nameof(MatchSelected));

        public static ClipboardObjectRoleFilter MatchAll { get; } = new ClipboardObjectRoleFilter(nameof(MatchAll));

        public static ClipboardObjectRoleFilter MatchExtended { get; } = new ClipboardObjectRoleFilter(nameof(MatchExtended));

        public override string ToString() => Name;
    }
}
