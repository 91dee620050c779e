// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;

namespace Siemens.Automation.ObjectFrame
{
    public interface ICoreObjectCollection : IEnumerable<ICoreObject>, IDisposable
    {
        int Count { get; }
        ICoreObject this[int index] { get; }
        int IndexOf(ICoreObject coreObject);
    }
}
