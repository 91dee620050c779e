// Part of the stand-in for the host framework.
using System;
using Siemens.Automation.FrameApplication;

namespace Siemens.Welrator.HwConfiguration.Connections.Block.Facade
{
    public interface IDialogFrame
    {
        event EventHandler<DialogFrameButtonEventArgs> ButtonPressed;
        void Show();
    }
}
