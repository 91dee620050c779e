// Part of the stand-in for the host framework.

namespace Siemens.Welrator.PlcLanguages.Public.BlockInterface
{
    /// <summary>Edits of a member's structure.</summary>
    public static class MemberExtensions
    {
        /// <summary>Adds a member below the member; the stand-in's members take no new children and give none back.</summary>
        public static IMember AddChild(this IMember member, CreationParameters parameters) => null;
    }
}
