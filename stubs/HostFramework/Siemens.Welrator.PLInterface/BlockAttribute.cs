// Part of the stand-in for the host framework.
namespace Siemens.Welrator.PLInterface
{
    /// <summary>The yes/no attributes of a block.</summary>
    public enum BlockAttribute
    {
        IsOptimized,
        IsKnowHowProtected
    }
}
