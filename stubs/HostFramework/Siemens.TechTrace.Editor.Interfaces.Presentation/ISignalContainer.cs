// Part of the stand-in for the host framework.
using System.Collections.Generic;

namespace Siemens.TechTrace.Editor.Interfaces.Presentation
{
    /// <summary>The signals a trace shows.</summary>
    public interface ISignalContainer
    {
        IEnumerable<ISignal> Signals { get; }
    }
}
