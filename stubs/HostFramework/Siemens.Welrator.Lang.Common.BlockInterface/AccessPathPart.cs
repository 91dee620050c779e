// Part of the stand-in for the host framework.
namespace Siemens.Welrator.Lang.Common.BlockInterface
{
    /// <summary>One step of a path to a member of a block interface: the member's name.</summary>
    public class AccessPathPart
    {
        public AccessPathPart(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public override string ToString() => Name;
    }
}
