using System.Collections.Generic;
using Siemens.Welrator.Tech.Framework.Editor;
using System.Windows.Forms;

namespace Siemens.Welrator.Tech.TechModules.HSC1500.Editor
{
    using Siemens.Automation.UI.Controls;

    #region AbstractDeactivatableView
    /// <summary>
    /// Abstract Deactivatable View is used to handle Deactivatable logic (Enabled property of the controls) 
    /// in view instead of deal with that in control. Because control can be used in other aspects too.
    /// In our HSC layout, our edit values are not valid if Technology function is not used.
    /// So we need the enable property of controls linked to an external status (i.e Our technology Used checkbox)
    /// </summary>
    internal abstract class AbstractDeactivatableView<T> : AbstractConfigurationViewDlc<T> where T : AbstractDeactivatableControl, new()
    {
        /// <summary>
        /// Binds the Measurement control to the property
        /// </summary>
        protected override void Bind()
        {
            // Base binding runs first, before this control is tied to its "function in use"
            // setting.
            base.Bind();

            // bind the control
            base.Control.Adapter = PropertyContainer[Control.Tag.ToString()];
            // register the control at the view adapter
            ViewAdapter.Register(base.Control);
        }
    }

    #endregion

    #region MeasurementView
    /// <summary>
    /// View for the Measurement Control
    /// </summary>
    internal class MeasurementView : AbstractConfigurationViewDlc<Measurement>
    {
        #region protected function
        /// <summary>
        /// Gets the status icon relevant property names
        /// </summary>
        protected override IEnumerable<string> GetStatusIconRelevantPropertyNames()
        {
            // These names must match the Tags of the Measurement edit controls, or changes to them
            // will not update the status icon.
            string[] strProperties = new string[]
            {
                "Configuration.Measuring.SpeedUnit",
                "Configuration.Measuring.SelectValue",
                "Configuration.Measuring.IncrementsRev",
                "Configuration.Measuring.UpdateTime",
            };

            return strProperties;
        }
        #endregion
    }
    #endregion
}
