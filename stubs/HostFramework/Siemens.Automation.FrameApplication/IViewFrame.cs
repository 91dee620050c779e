// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using Siemens.Automation.FrameApplication.ViewManager;

namespace Siemens.Automation.FrameApplication
{
    public interface IViewFrame : IFrame
    {
        bool Visible { get; }
        IView View { get; }
        void Activate(bool activate);

        /// <summary>The id of the view shown in the frame.</summary>
        string ViewId { get; }
    }
}
