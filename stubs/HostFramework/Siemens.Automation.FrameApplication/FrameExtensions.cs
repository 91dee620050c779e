// Part of the stand-in for the host framework.

namespace Siemens.Automation.FrameApplication
{
    /// <summary>Typed access to the services of a frame.</summary>
    public static class FrameExtensions
    {
        public static T GetService<T>(this IFrame frame) where T : class => frame?.GetService(typeof(T)) as T;

        /// <summary>Activates the frame: a view frame or an editor frame becomes the active one.</summary>
        public static void Activate(this IFrame frame, bool activate = true)
        {
            (frame as IViewFrame)?.Activate(activate);
            (frame as IEditorFrame)?.Activate(activate);
        }
    }
}
