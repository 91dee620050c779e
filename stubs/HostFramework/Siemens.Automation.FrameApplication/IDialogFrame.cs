// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.FrameApplication
{
    public interface IDialogFrame
    {
        dynamic Show(params object[] args);
        bool CheckBoxState { get; set; }
        event EventHandler<DialogFrameButtonEventArgs> ButtonPressed;
        dynamic DialogButtons { get; set; }
        dynamic DialogResult { get; set; }
        System.Windows.Forms.Control FrameControl { get; set; }
    }
}
