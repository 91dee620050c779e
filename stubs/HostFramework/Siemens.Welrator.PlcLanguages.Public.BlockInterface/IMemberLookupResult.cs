// Part of the stand-in for the host framework.

namespace Siemens.Welrator.PlcLanguages.Public.BlockInterface
{
    public interface IMemberLookupResult
    {
        IMember Member { get; }

        AccessLookupResult State { get; }
    }
}
