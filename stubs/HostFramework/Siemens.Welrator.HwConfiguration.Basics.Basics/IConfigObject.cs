// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.HwConfiguration.Basics.Basics
{
    public interface IConfigObject : IServiceProvider
    {
        dynamic AttributeAccess { get; set; }
        dynamic BaseActions { get; set; }
        dynamic ConfigObject { get; set; }
        dynamic LinkAccess { get; set; }
    }
}
