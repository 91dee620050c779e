// Part of the stand-in for the host framework.
using Siemens.Automation.UI.Controls.Grid;

namespace Siemens.Welrator.HwConfiguration.Basics.Basics
{
    public delegate void DeleteRequestedEventHandler(object sender, SelectEventArgs e);
}
