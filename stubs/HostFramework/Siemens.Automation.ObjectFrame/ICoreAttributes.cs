// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;

namespace Siemens.Automation.ObjectFrame
{
    public interface ICoreAttributes
    {
        string Subtype { get; }

        string Name { get; }

        /// <summary>The controller the object belongs to.</summary>
        ICoreObject Target { get; }
    }
}
