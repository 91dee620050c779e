// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.Basics.DataBinding
{
    public class PropertyAdapterUpdateEventArgs : EventArgs
    {
        public PropertyAdapterUpdateEventArgs()
        {
        }

        public PropertyAdapterUpdateEventArgs(params object[] args)
        {
        }
    
        public Siemens.Welrator.PlcLanguages.ModelPL.DOL.DOLModel.PropertyChangedReason PropertyChangedReason { get; set; }
        public bool UpdateControlState { get; set; }
    }
}
