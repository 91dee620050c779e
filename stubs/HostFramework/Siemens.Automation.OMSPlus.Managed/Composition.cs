// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.OMSPlus.Managed
{
    /// <summary>How a child object is held by its parent in the controller's object model.</summary>
    public class Composition : IDisposable
    {
        public void Dispose()
        {
        }
    }
}
