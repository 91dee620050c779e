/*
 * Binds an LED-with-text control to a property adapter. When an adapter is attached, the control's
 * text comes from the adapter's localized name, and a manually raised value-change event copies
 * the adapter's Enable and Browsable onto the control's Enabled and Visible.
 */
using System;

using Siemens.Welrator.Tech.EasyMotionControl.Viewer.Tools.LED;

using Siemens.Welrator.Tech.Framework.Common;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.UI.Controls;

// Base LED facade being TFP conform.
// Also sets the text of the LED from the localized name of the property adapter.

namespace Siemens.Welrator.Tech.TechModules.UserControls
{
    class LEDWithTextFacadeEM : LEDFacade
    {
        public LEDWithTextFacadeEM(LEDWithTextEM control) : base(control)
        { 
        }

        protected override void OnAdapterChanged(IPropertyAdapter oldAdapter, IPropertyAdapter newAdapter)
        {
            base.OnAdapterChanged(oldAdapter, newAdapter);

            // When the adapter is removed (null), the text and state stay as they were.
            if (Adapter == null)
            {
                return;
            }

            this.SetText();

            // The event is raised once manually, so the control's state is applied at attach time
            // instead of waiting for a real value change.
            PropertyValueChanged(this.Adapter, new PropertyAdapterUpdateEventArgs(true, false));
        }

        private void SetText()
        {
            if (Adapter == null)
            {
                return;
            }

            var text = Adapter.GetLocalizedName();

            // A null name keeps the control's existing text.
            if (text != null)
            {
                ((LEDWithTextEM)Control).MultiLanguageText = text;
            }
        }

        protected override void PropertyValueChanged(object sender, PropertyAdapterUpdateEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            base.PropertyValueChanged(sender, e);

            // Events without the control-state flag stop after the base handling.
            if (!e.UpdateControlState)
            {
                return;
            }

            // The sender is cast to IPropertyAdapter, so a sender of another type throws
            // InvalidCastException.
            Control.Enabled = ((IPropertyAdapter)sender).Enable;
            Control.Visible = ((IPropertyAdapter)sender).Browsable;
        }
    }
}
