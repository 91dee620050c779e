using System;
using System.Windows.Forms;

namespace Siemens.Welrator.Tech.TechModules.HSC1500.Editor
{
    using Siemens.Automation.Basics.DataBinding;
    using Siemens.Automation.UI.Controls;
    using System.ComponentModel;

    /// <summary>
    /// This class refactor some ConfigurationSelfControlled code into class because the class is not dynamic created, it is designed in C#.
    /// </summary>
    public abstract class AbstractDeactivatableControl : Siemens.Automation.UI.Controls.UserControl, Siemens.Automation.UI.Controls.IControlFacade
    {
        /// <summary>
        /// Property whose boolean value switches every child control on or off.
        /// </summary>
        private IPropertyAdapter m_Adapter;

        #region Properties

        public IPropertyAdapter Adapter
        {
           get
            {
                return this.m_Adapter;
            }
            set
            {
                // Detach from the previous adapter first so its later changes can no longer toggle
                // this control.
                if (this.m_Adapter != null)
                {
                    this.m_Adapter.PropertyChanged -= new EventHandler<PropertyAdapterUpdateEventArgs>(this.AdapterPropertyChanged);
                }
                // Assigning null only detaches; the children keep whatever enabled state they last
                // had.
                this.m_Adapter = value;
                if (this.m_Adapter != null)
                {
                    // Apply the current value at once, so the children match the setting without
                    // waiting for a change event.
                    this.m_Adapter.PropertyChanged += new EventHandler<PropertyAdapterUpdateEventArgs>(this.AdapterPropertyChanged);

                    // update enabled property
                    this.UpdateEnabled((bool)this.m_Adapter.PropertyValue);
                }
            }
        }

        #region IControlFacade Members

        /// <summary>
        /// Yields null whenever Tag holds something other than a string.
        /// </summary>
        string IControlFacade.Tag
        {
            get { return base.Tag as string; }
            set { base.Tag = value; }
        }

        #endregion
        #endregion

        #region Get Hierarchy

        /// <summary>
        /// Gets the control itself
        /// </summary>
        public System.Windows.Forms.Control Control
        {
            get
            {
                return this;
            }
        }

        #endregion

        #region Event handler
        public event System.EventHandler Writing;
        public event System.EventHandler Written;

        /// <summary>
        /// Handles the PropertyChanged event of the Adapter control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Siemens.Automation.Basics.DataBinding.PropertyAdapterUpdateEventArgs"/> instance containing the event data.</param>
        private void AdapterPropertyChanged(object sender, PropertyAdapterUpdateEventArgs e)
        {
            // The value is read from the adapter rather than from the event args, and the cast
            // throws if it is null or not a bool.
            UpdateEnabled((bool)this.m_Adapter.PropertyValue);
        }
        #endregion

        #region private function
        /// <summary>
        /// Only direct children are set; controls nested inside them follow their parent's enabled
        /// state in Windows Forms.
        /// </summary>
        private void UpdateEnabled(bool enabled)
        {
            foreach (Control control in this.Controls)
            {
                control.Enabled = enabled;
            }
        }
        #endregion

    }
}
