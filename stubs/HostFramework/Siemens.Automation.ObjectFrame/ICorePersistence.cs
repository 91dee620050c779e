// Part of the stand-in for the host framework.
namespace Siemens.Automation.ObjectFrame
{
    public interface ICorePersistence
    {
        bool IsReadOnly { get; }
        ICoreContext ProjectContext { get; }
    }
}
