// Part of the stand-in for the host framework.

using System;
namespace Siemens.Welrator.OpcUa.Base.Transformation
{
    public interface IVirtualFolder
    {
        dynamic ModelParent { get; set; }
    }
}
