// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices.Undo;

using Action = System.Action;

namespace Siemens.Automation.CommonServices
{
    /// <summary>
    /// Undo and redo of commands: while a command runs, the changes of the in-memory project are
    /// collected into one step named by the command's description; Undo and Redo replay them.
    /// </summary>
    public class UndoManager : StandInDlc, IUndoManager
    {
        private static Step s_OpenStep;
        private readonly Stack<Step> m_Undo = new Stack<Step>();
        private readonly Stack<Step> m_Redo = new Stack<Step>();

        public event UndoEventHandler Executing;

        public event UndoEventHandler Executed;

        /// <summary>False while an undo or redo step replays its changes.</summary>
        public bool ModelChangesAllowed { get; private set; } = true;

        public bool CanUndo => m_Undo.Count > 0;

        public bool CanRedo => m_Redo.Count > 0;

        public IList<string> UndoDescriptions => m_Undo.Select(s => s.Description).ToList();

        /// <summary>Records a change of the project into the step that is open, if any.</summary>
        public static void Record(Action undo, Action redo)
        {
            s_OpenStep?.Changes.Add(Tuple.Create(undo, redo));
        }

        /// <summary>Opens a step for a command; the changes recorded until <see cref="EndStep"/> belong to it.</summary>
        public void BeginStep(string description)
        {
            s_OpenStep = new Step(description);
        }

        public void EndStep()
        {
            Step step = s_OpenStep;
            s_OpenStep = null;
            if (step != null && step.Changes.Count > 0)
            {
                m_Undo.Push(step);
                m_Redo.Clear();
            }
        }

        public void Undo()
        {
            if (CanUndo)
            {
                Step step = m_Undo.Pop();
                Replay(step, false, step.Changes.AsEnumerable().Reverse().Select(c => c.Item1));
                m_Redo.Push(step);
            }
        }

        public void Redo()
        {
            if (CanRedo)
            {
                Step step = m_Redo.Pop();
                Replay(step, true, step.Changes.Select(c => c.Item2));
                m_Undo.Push(step);
            }
        }

        private void Replay(Step step, bool isRedo, IEnumerable<Action> actions)
        {
            var args = new UndoEventArgs(step.Description, isRedo);
            Executing?.Invoke(this, args);
            ModelChangesAllowed = false;
            try
            {
                foreach (Action action in actions.ToList())
                {
                    action();
                }
            }
            finally
            {
                ModelChangesAllowed = true;
            }
            Executed?.Invoke(this, args);
        }

        private class Step
        {
            public Step(string description)
            {
                Description = description;
            }

            public string Description { get; }

            public List<Tuple<Action, Action>> Changes { get; } = new List<Tuple<Action, Action>>();
        }

        public dynamic UndoActionPhase { get; set; }
    }
}
