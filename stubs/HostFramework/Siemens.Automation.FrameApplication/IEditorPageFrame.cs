// Part of the stand-in for the host framework.
namespace Siemens.Automation.FrameApplication
{
    /// <summary>A page of an editor frame group.</summary>
    public interface IEditorPageFrame : IFrame
    {
        T AccessService<T>() where T : class;
    }
}
