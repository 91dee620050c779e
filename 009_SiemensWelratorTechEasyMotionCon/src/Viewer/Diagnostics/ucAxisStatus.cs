/*
 * Builds the axis status panel from its designer layout, then gives labels and the acknowledge
 * button localized text. The actual-position and override labels are not reassigned and keep their
 * designer text.
 */
using Siemens.Automation.Basics;
using Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources;
using System;

namespace Siemens.Welrator.Tech.EasyMotionControl.Viewer.Diagnostics
{
	public partial class ucAxisStatus : Siemens.Automation.UI.Controls.UserControl
	{
		public ucAxisStatus()
		{
			// Must run first: it creates the controls the assignments below write to.
			InitializeComponent();

			// Every string looks up its resource ID in AxisStatusResources, so each call passes
			// only the key.
			Func<string, MultiLanguageString> createMultiLanguageString =
		 			 id => new MultiLanguageString(id, typeof(AxisStatusResources));
			
			labelAxFollowingDistance.MultiLanguageText = createMultiLanguageString("labeDiaglFollowingDistanceText");
			labelAxRemainingDistance.MultiLanguageText = createMultiLanguageString("labelDiagResidualDistanceText");
			labelAxNomVelocity.MultiLanguageText = createMultiLanguageString("labelDiagSetPointVelocityText");
			labelAxActVelocity.MultiLanguageText = createMultiLanguageString("labelDiagActualVelocityText");
			labelAxEncoderValue.MultiLanguageText = createMultiLanguageString("labelDiagCurrentEncoderValueText");
			buttonGroupAcknowlage.MultiLanguageText = createMultiLanguageString("btnGroupAcknowledgedText");
		}
	}
}
