// Part of the stand-in for the host framework.

using System;
namespace Siemens.Automation.Basics.Localization
{
    public interface IUserDataType
    {
        dynamic CoreObject { get; set; }
    }
}
