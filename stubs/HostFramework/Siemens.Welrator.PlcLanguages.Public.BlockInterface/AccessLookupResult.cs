// Part of the stand-in for the host framework.

namespace Siemens.Welrator.PlcLanguages.Public.BlockInterface
{
    public enum AccessLookupResult
    {
        Found,
        Failed,
        Valid = Found,
        Ok = Valid
    }
}
