// Part of the stand-in for the host framework.
using System;

using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.DataBinding;
using System.ComponentModel;
using System.Globalization;

namespace Siemens.Automation.Basics.DataBinding
{
    public class PropertyAdapterBase
    {
        protected virtual void SubscribeToExternalEvents() { }
        protected virtual void UnsubscribeFromExternalEvents() { }
    }
}
