// Part of the stand-in for the host framework.
using System.Collections.Generic;

namespace Siemens.TechTrace.Editor.Interfaces.Presentation
{
    public interface ISignalContainer
    {
        IList<ISignal> Signals { get; }
    }
}
