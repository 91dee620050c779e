// Part of the stand-in for the host framework.
using Siemens.Automation.Basics;

namespace Siemens.Automation.CommonServices.Undo
{
    public interface IUndoDisplayContext
    {
        MultiLanguageString DisplayName { get; }
    }
}
