// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.UI.Controls.Grid
{
    public class StandardViewDataFactory
    {
        public dynamic Create(params object[] args) { return null; }
    }
}
