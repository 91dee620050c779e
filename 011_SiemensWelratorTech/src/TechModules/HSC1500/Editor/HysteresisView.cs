namespace Siemens.Welrator.Tech.TechModules.HSC1500.Editor
{
	using System.Collections.Generic;
	using System.Windows.Forms;
	using Automation.Basics.DataBinding;
	using Framework.Editor;
	using TmBase.Utilities;

	/// <summary>
	/// View for the hysteresis
	/// </summary>
	internal class HysteresisView : AbstractConfigurationViewDlc<Hysteresis>
	{
		#region Status Icon


		/// <summary>
		/// Gets list of property names that determine the status/version icon
		/// </summary>
		/// <returns>List of property names</returns>
		protected override IEnumerable<string> GetStatusIconRelevantPropertyNames()
		{
			// Only a change to the hysteresis value refreshes this view's status icon.
			return new[]
						 {
							 "Configuration.Hysteresis",
						 };
		} /* function GetStatusIconRelevantPropertyNames */

		#endregion
	}
}
