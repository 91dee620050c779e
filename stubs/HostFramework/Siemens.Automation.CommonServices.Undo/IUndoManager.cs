// Part of the stand-in for the host framework.
using System.Collections.Generic;

namespace Siemens.Automation.CommonServices.Undo
{
    public interface IUndoManager
    {
        event UndoEventHandler Executing;
        event UndoEventHandler Executed;
        bool ModelChangesAllowed { get; }
        bool CanUndo { get; }
        bool CanRedo { get; }
        IList<string> UndoDescriptions { get; }
        void Undo();
        void Redo();
    }
}
