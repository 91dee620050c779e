// Part of the stand-in for the host framework.
using System.Collections.Generic;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.HwConfiguration.Basics.Basics
{
    public interface IEvvazaCoreObjectCollection : IEnumerable<ICoreObject>
    {

        int Count { get; }

        ICoreObject this[int index] { get; }

        IEvvazaCoreObjectCollection GetObjects(object start, object navigator, object query);
    }
}
