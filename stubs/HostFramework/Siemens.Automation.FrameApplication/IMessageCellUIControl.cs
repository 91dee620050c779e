// Part of the stand-in for the host framework.
using System.Windows.Forms;

namespace Siemens.Automation.FrameApplication
{
    public interface IMessageCellUIControl
    {
        Control Control { get; }
    }
}
