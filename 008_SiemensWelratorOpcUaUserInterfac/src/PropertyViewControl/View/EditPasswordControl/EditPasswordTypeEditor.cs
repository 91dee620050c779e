using System;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.ComponentModel;
using Siemens.Automation.Basics.DataBinding;

namespace Siemens.Welrator.OpcUa.UserInterface.PropertyViewControl.View.EditPasswordControl
{
    /// <summary>
    /// This class is used to create the type editor for the password property
    /// It is responsible for creating drop down window and providing controls inside that when requested 
    /// It is also responsible for returning the value of the password property when the drop down is closed
    /// </summary>
    internal class EditPasswordTypeEditor : UITypeEditorBase, IDisposable
    {
        #region Private Vairables
        private EditPasswordControl m_EditPasswordControl = null;
        private readonly IPropertyAdapter m_PropertyAdapter;
        #endregion

        #region Constructor

        /// <summary>
        /// This is the default constructor for EditPasswordTypeEditor
        /// Handles any creation of resource needed in its life time
        /// </summary>
        /// <param name="propertyAdapter">Property Adapter for the password property</param>
        public EditPasswordTypeEditor(IPropertyAdapter propertyAdapter)
        {
            m_PropertyAdapter = propertyAdapter;
        }
        #endregion

        #region Public Function
        /// <summary>
        /// Creates and returns the EditPasswordControl which will be the content of the dropdown window created
        /// </summary>
        /// <param name="value">Current value of the "Password" Property</param>
        /// <returns>Password edit control</returns>
        protected override System.Windows.Forms.Control HostedControl(object value)
        {
            // The field keeps the new control so Value can read it and cleanup can dispose it.
            m_EditPasswordControl = new EditPasswordControl(this, m_PropertyAdapter);

            return m_EditPasswordControl;
        }
        #endregion

        #region Protected Functions
        // This property indicates that the bottom acknowledge area is shown
        protected override bool HasAcknowledgeArea
        {
            get { return true; }
        }

        /// <summary>
        /// Clean up function to dispose off the custom control 
        /// </summary>
        protected override void PerformCleanUp()
        {
            if (m_EditPasswordControl != null)
            {
                m_EditPasswordControl.Dispose();
                // Setting the field to null makes later PerformCleanUp or Dispose calls skip it,
                // so the control is disposed only once.
                m_EditPasswordControl = null;
            }
        }

        /// <summary>
        /// Function to provide the value to be used on closing the drop down window. 
        /// This will be used by hoisting Property Page to update the value to its property instance
        /// </summary>
        protected override object Value
        {
            // This getter reads the hosted control, so it must run after HostedControl has created
            // it and before PerformCleanUp or Dispose sets the field to null.
            get
            {
                // Order matters: the cancel checks come first, so cancelling returns the stored
                // value unchanged, or an empty string when nothing is stored, whatever was typed.
                if (!string.IsNullOrEmpty(m_PropertyAdapter.PropertyValue.ToString()) && m_EditPasswordControl.IsCancelButtonClicked)
                {
                    return m_PropertyAdapter.PropertyValue.ToString();
                }
                if (string.IsNullOrEmpty(m_PropertyAdapter.PropertyValue.ToString()) && m_EditPasswordControl.IsCancelButtonClicked)
                {
                    return string.Empty;
                }
                // Without cancel, an empty confirmation returns an empty string and clears the
                // password; only a non-empty confirmation returns the adapter's current value.
                if (string.IsNullOrEmpty(m_EditPasswordControl.Confirmation))
                {
                    return string.Empty;
                }
                return m_PropertyAdapter.PropertyValue.ToString();
            }
        }
        #endregion

        #region public method

        /// <summary>
        /// This method returns the style of the dialog box
        /// </summary>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // DropDown makes the property grid host the control in a drop-down window instead of a
            // modal dialog.
            return UITypeEditorEditStyle.DropDown;
        }

        /// <summary>
        /// This method will close the User Type Editor for the sender
        /// </summary>
        /// <param name="sender">indicates the User Type Editor on which this is called</param>
        /// <param name="e">The event arguments for this event handler</param>
        public void CloseEditUserTypeEditor(object sender, EventArgs e)
        {
            base.CloseEditor(sender, e);
        }

        /// <summary>
        /// Dispose this object
        /// </summary>
        /// <param name="disposing">true if user desire to dispose</param>
        private void Dispose(bool disposing)
        {
            // This shares the field with PerformCleanUp; whichever runs first disposes the
            // control.
            if (disposing && m_EditPasswordControl != null)
            {
                m_EditPasswordControl.Dispose();
                m_EditPasswordControl = null;
            }
        }

        /// <summary>
        /// Dispose this object
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
