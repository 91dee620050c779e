// Part of the stand-in for the host framework.
using System.Collections.Generic;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.HwConfiguration.BusinessLogic.Acf.Devices.S7Plus.Protocol.OpcUa
{
    /// <summary>What a compile run works on: the device and the objects to compile (none: all of them).</summary>
    public interface ICompileData
    {
        ICoreObject CompileBase { get; }
        IList<ICoreObject> ObjectsToCompile { get; }
    }
}
