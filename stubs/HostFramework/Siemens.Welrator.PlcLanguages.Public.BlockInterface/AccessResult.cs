// Part of the stand-in for the host framework.
namespace Siemens.Welrator.PlcLanguages.Public.BlockInterface
{
    /// <summary>The outcome of looking a member up in a block interface.</summary>
    public class AccessResult : IMemberLookupResult
    {
        public AccessResult(AccessLookupResult state, IMember member)
        {
            State = state;
            Member = member;
        }

        public AccessLookupResult State { get; }

        public IMember Member { get; }
    }
}
