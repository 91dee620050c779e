/*
 * Sets up the position-limits user control once the designer layout is built. It loads the warning
 * icon into its graphics container and attaches resource-backed multilanguage text to the intro
 * label, the warning label and both rotary limit labels. The two linear limit labels get no such
 * text here and keep their designer text and tags.
 */
using Siemens.Automation.Basics;
using Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources;
using Siemens.Welrator.Tech.Framework;
using Siemens.Welrator.Tech.Framework.Editor;
using System.Drawing;

namespace Siemens.Welrator.Tech.EasyMotionControl.Viewer.Configuration
{
    public partial class ucPositionLimits : Automation.UI.Controls.UserControl
    {
        public ucPositionLimits()
        {
            // This must run first, since the following lines assign to controls it creates.
            InitializeComponent();

            //Warning image
            Automation.Basics.ImageResource warningImageResource = new Automation.Basics.ImageResource(Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources.ImageResource.InfoWarning);
            this.graphicsContainerWarning.Image = warningImageResource.Bitmap();

            LabelIf1.MultiLanguageText = new MultiLanguageString("LabelIf1Text", typeof(PositionLimitsResources));
            labelWarning1.MultiLanguageText = new MultiLanguageString("labelWarning1Text", typeof(PositionLimitsResources));
            labelRadialSWLowerLimit.MultiLanguageText = new MultiLanguageString("labelRadialSWLowerLimitText", typeof(PositionLimitsResources));
            labelRadialSWUpperLimit.MultiLanguageText = new MultiLanguageString("labelRadialSWUpperLimitText", typeof(PositionLimitsResources));
        }
    }
}
