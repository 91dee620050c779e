// Part of the stand-in for the host framework.
using System.Windows.Forms;
using System;
using System.Drawing.Design;

namespace Siemens.Automation.Basics.DataBinding
{
    /// <summary>A type editor of a grid cell: the value it paints and a clean-up hook.</summary>
    public abstract class UITypeEditorBase : UITypeEditor
    {
        protected virtual object Value => null;

        protected virtual void PerformCleanUp()
        {
        }

        /// <summary>Raised when the hosted control asks the editor to close.</summary>
        public event EventHandler EditorClosed;

        /// <summary>The control edited in the drop-down; none by default.</summary>
        protected virtual Control HostedControl(object value) => null;

        protected virtual bool HasAcknowledgeArea => false;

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
