// Part of the stand-in for the host framework.
using System;
namespace Siemens.Welrator.HwConfiguration.Basics.Basics
{
    /// <summary>The configuration object of a core object.</summary>
    public interface IConfigBase
    {

        dynamic AttributeAccess { get; set; }
    }
}
