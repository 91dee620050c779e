// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using Siemens.Automation.Basics.Browsing;

namespace Siemens.Automation.FrameApplication.ObjectPicker
{
    public class ObjectPickerContext : IObjectPickerContext
    {
        public ObjectPickerContext(object owner, string[] browsableTypes)
        {
            BrowsableTypes = browsableTypes;
        }

        public string[] BrowsableTypes { get; }

        public virtual bool IsSelectable(object selectedObject) => true;
    }
}
