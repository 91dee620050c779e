// Part of the stand-in for the host framework.
namespace Siemens.Automation.ObjectFrame
{
    /// <summary>The store an object is read from or written to.</summary>
    public interface ICorePersistence
    {
    }
}
