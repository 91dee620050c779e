// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.FrameApplication
{
    public interface IMenuService
    {
        dynamic CreateContextMenu(params object[] args);
    }
}
