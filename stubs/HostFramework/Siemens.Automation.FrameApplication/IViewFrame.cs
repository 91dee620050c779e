// Part of the stand-in for the host framework.
using Siemens.Automation.Basics;
using System;

namespace Siemens.Automation.FrameApplication
{
    public interface IViewFrame : IFrame
    {        IView View { get; }
        event EventHandler Closed;

        bool Visible { get; }

        void Activate(bool activate);

        /// <summary>The id of the view shown in the frame.</summary>
        string ViewId { get; }

        IWorkingContext WorkingContext { get; }

        bool CanActivate { get; }

        void Close();
    }
}
