// Part of the stand-in for the host framework.

using System;
namespace Siemens.Automation.Multiuser.AutoMark
{
    public interface IActiveAutoMarkCommandProvider
    {
        dynamic CurrentActiveCommand { get; set; }
    }
}
