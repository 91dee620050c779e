// Part of the stand-in for the host framework.
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Siemens.Automation.Basics.DataBinding
{
    /// <summary>A type editor whose value is edited in a hosted control; the control asks to be closed.</summary>
    public abstract class UITypeEditorBase : UITypeEditor
    {
        /// <summary>Raised when the hosted control asks the editor to close.</summary>
        public event EventHandler EditorClosed;

        protected abstract Control HostedControl(object value);

        protected virtual bool HasAcknowledgeArea => false;

        protected abstract void PerformCleanUp();

        protected abstract object Value { get; }

        /// <summary>Creates the hosted control for a value, as the drop-down of a property grid does.</summary>
        public Control ShowHostedControl(object value)
        {
            return HostedControl(value);
        }

        /// <summary>The value the editor gives back, read when the drop-down closes; the control is cleaned up then.</summary>
        public object CloseAndGetValue()
        {
            object value = Value;
            PerformCleanUp();
            return value;
        }

        protected void CloseEditor(object sender, EventArgs e)
        {
            EditorClosed?.Invoke(sender, e);
        }
    }
}
