// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;

namespace Siemens.Welrator.HwConfiguration.Basics.Basics
{
    /// <summary>A hardware object seen through the configuration: same members as <see cref="IConfigObject"/>.</summary>
    public interface IConfigBase : IConfigObject
    {
    }
}
