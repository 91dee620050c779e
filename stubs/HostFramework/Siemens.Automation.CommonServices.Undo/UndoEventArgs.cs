// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.CommonServices.Undo
{
    public class UndoEventArgs : EventArgs
    {

        public UndoEventArgs(string description, bool isRedo)
        {
            Description = description;
            IsRedo = isRedo;
        }

        public string Description { get; }

        public bool IsRedo { get; }
    }
}
