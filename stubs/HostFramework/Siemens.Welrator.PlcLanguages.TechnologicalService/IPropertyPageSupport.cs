// Part of the stand-in for the host framework.
using System;
using Siemens.Automation.ObjectFrame;
using System.Collections.Generic;

namespace Siemens.Welrator.PlcLanguages.TechnologicalService
{
    public interface IPropertyPageSupport
    {
        /// <summary>The instance DB of the call whose parameters the page shows.</summary>
        ICoreObject EnvironmentInstDB { get; }
        /// <summary>The object the page edits (a service provider for its property container).</summary>
        object EnvironmentTarget { get; }
    }
}
