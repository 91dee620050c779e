// Part of the stand-in for the host framework.
using System.Collections.Generic;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Automation.DomainServices
{
    public interface ILoadData
    {
        IList<ICoreObject> ObjectsToLoad { get; }

        dynamic LoadType { get; set; }
    }
}
