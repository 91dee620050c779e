// Part of the stand-in for the host framework.

using System;
namespace Siemens.Automation.FrameApplication
{
    public interface IView : IServiceProvider
    {
        IViewFrame ViewFrame { get; }

        System.Windows.Forms.Control Control { get; }

        void SetPayload(object payload);

        void ShowIn(IViewFrame viewFrame);

        /// <summary>A service of the view (for example its command target); null when it has none.</summary>
        T AccessService<T>() where T : class;
    }
}
