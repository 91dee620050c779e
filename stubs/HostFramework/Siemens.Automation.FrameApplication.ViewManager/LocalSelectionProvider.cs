// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;

namespace Siemens.Automation.FrameApplication.ViewManager
{
    public class LocalSelectionProvider : ILocalSelectionProvider
    {
        public object Anchor { get; private set; }

        public object Primary { get; private set; }

        public object[] Selection { get; private set; } = new object[0];

        public void SetSelection(object anchor, object primary, object[] selection)
        {
            Anchor = anchor;
            Primary = primary;
            Selection = selection ?? new object[0];
        }
    }
}
