// Part of the stand-in for the host framework.
using System.Collections.Generic;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Automation.DomainServices
{
    public interface ICompileData
    {
        IList<ICoreObject> ObjectsToCompile { get; }

        ICoreObject CompileBase { get; }
    }
}
