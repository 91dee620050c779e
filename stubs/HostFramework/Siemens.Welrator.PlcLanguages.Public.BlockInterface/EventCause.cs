// Part of the stand-in for the host framework.

namespace Siemens.Welrator.PlcLanguages.Public.BlockInterface
{
    public enum EventCause
    {
        Change,
        Create,
        Delete
    }
}
