// Part of the stand-in for the host framework.
namespace Siemens.Automation.ObjectFrame
{
    public enum BlobMode
    {
        Standard,
        Access_Read,
        ReadCreate,
        Write,
        WriteBinary
    }
}
