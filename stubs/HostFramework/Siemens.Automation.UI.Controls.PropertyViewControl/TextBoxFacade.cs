// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.UI.Controls.PropertyViewControl
{
    public class TextBoxFacade
    {
        public TextBoxFacade()
        {
        }

        public TextBoxFacade(params object[] args)
        {
        }

        public dynamic Adapter { get; set; }
        public string Tag { get; set; }
        public dynamic UpdateValue(params object[] args) { return null; }
    }
}
