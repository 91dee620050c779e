// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.FrameApplication
{
    public interface IFrame : IServiceProvider
    {
        string Id { get; }
        IFrame ParentFrame { get; }

        bool IsClosed { get; set; }

        event EventHandler Closed;

        /// <summary>The control the frame shows.</summary>
        System.Windows.Forms.Control FrameControl { get; }
    }
}
