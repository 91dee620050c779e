// Part of the stand-in for the host framework.
using System;
using Siemens.Automation.FrameApplication;

namespace Siemens.Welrator.HwConfiguration.Connections.Block.Facade
{
    public interface IDialogFrame
    {
        event EventHandler<DialogFrameButtonEventArgs> ButtonPressed;
        System.Windows.Forms.DialogResult Show();


        bool CheckBoxState { get; set; }

        dynamic DialogButtons { get; set; }

        dynamic DialogResult { get; set; }

        System.Windows.Forms.Control FrameControl { get; set; }
    }
}
