// Part of the stand-in for the host framework.

using System;
namespace Siemens.Automation.ObjectFrame.BusinessLogic
{
    public interface IObjectChangedHook
    {
    }
}
