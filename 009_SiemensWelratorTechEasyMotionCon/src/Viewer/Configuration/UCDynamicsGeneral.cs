/*
 * Builds the dynamics control: the designer layout creates the velocity, acceleration, ramp-time,
 * override and scan-time fields, then the two bold headings get multi-language text keyed into
 * DynamicGeneralResources.
 */
namespace Siemens.Welrator.Tech.EasyMotionControl.Viewer.Configuration
{
    using Drawing = System.Drawing;

    using Siemens.Automation.Basics;
    using Siemens.Automation.UI.Controls;
    using Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources;
    using Siemens.Welrator.Tech.Framework.Editor;

    /// <summary>
    /// Provides the dynamic general control.
    /// </summary>
    public partial class UCDynamicsGeneral : Siemens.Automation.UI.Controls.UserControl
    {
        #region Construction and Destruction

        /// <summary>
        /// Initializes a new instance of the <see cref="UCDynamicsGeneral"/> class.
        /// </summary>
        public UCDynamicsGeneral()
        {
            // Must run first, because the heading labels are created here and would still be null
            // below otherwise.
            InitializeComponent();

            // Replaces the designer's placeholder heading texts with resource-keyed texts.
            labelHeadingVelocity.MultiLanguageText = new MultiLanguageString("labelHeadingVelocityText", typeof(DynamicGeneralResources));
            labelHeadingAcceleration.MultiLanguageText = new MultiLanguageString("labelHeadingAccelerationText", typeof(DynamicGeneralResources));
        }

        #endregion
    }
}
