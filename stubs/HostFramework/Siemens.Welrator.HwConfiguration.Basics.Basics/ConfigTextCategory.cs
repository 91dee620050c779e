// Part of the stand-in for the host framework.

using System;
using Siemens.Automation.ObjectFrame;
namespace Siemens.Welrator.HwConfiguration.Basics.Basics
{
    public class ConfigTextCategory
    {
        public string FullName { get; set; }
    }
}
