// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.ObjectFrame.Events
{
    public class CoreObjectCollectionEventArgs : EventArgs
    {
        public ICoreObject Object { get; set; }
        public bool CreatedDuringUndo { get; set; }
    }
}
