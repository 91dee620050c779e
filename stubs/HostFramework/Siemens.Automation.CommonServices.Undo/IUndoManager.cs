// Part of the stand-in for the host framework.
using System.Collections.Generic;

namespace Siemens.Automation.CommonServices.Undo
{
    public interface IUndoManager
    {
        event UndoEventHandler Executed;
        event UndoEventHandler Executing;
        bool ModelChangesAllowed { get; }

        dynamic UndoActionPhase { get; set; }

        bool CanUndo { get; }

        bool CanRedo { get; }

        IList<string> UndoDescriptions { get; }

        void Undo();

        void Redo();
    }
}
