namespace Siemens.Welrator.Tech.TechModules.HSC1500.Editor
{
	using System.Collections.Generic;
	using System.Windows.Forms;
	using Automation.Basics;
	using Automation.Basics.DataBinding;
	using Automation.UI.Controls;
	using Common;
	using Framework.Editor;
	using TmBase.Utilities;

	/// <summary>
	/// View for the hardware interface
	/// </summary>
	internal class HardwareInterfaceView : AbstractConfigurationViewDlc<HardwareInterface>
	{

#region Fields

		/// <summary>Object picker facade</summary>
		TextBoxFacade m_ObjectPickerFacade;

		/// <summary>Tooltip information</summary>
		ToolTipInfo m_ToolTipInfo;

#endregion


#region Properties

		/// <summary>
		/// Hardware interface object picker
		/// </summary>
		IPropertyAdapter HardwareInterfaceObjectPicker => PropertyContainer[ "Configuration.Module" ];

#endregion


#region Protected overrides

		/// <summary>
		/// Bind view to properties
		/// </summary>
		protected override void Bind()
		{
			// Bind can be called again while already bound; returning early keeps the tooltip
			// handler from being subscribed twice and a second facade from being created.
			if (Bound == true)
				return;

			// The tag is cleared before base binding so a property name from an earlier binding
			// never stays on the text box when no adapter is found.
			Control.ModuleSelection.Tag = null;
			base.Bind();
			var textBox = Control.ModuleSelection;
			var adapter = HardwareInterfaceObjectPicker;
			if (adapter != null)
			{
				textBox.Tag = adapter.PropertyName;
				var provider = adapter.GetService(typeof(IToolTipServiceProvider)) as IToolTipServiceProvider;

				if (provider != null)
				{
					m_ToolTipInfo = provider.ToToolTipInfo();
					m_ToolTipInfo.AutoConnect(textBox);
					m_ToolTipInfo.ToolTipInfoRequest += ToolTipInfoOnToolTipInfoRequest;
				}

				// The facade is created only when the module adapter exists; Unbind relies on a
				// null facade meaning there is nothing to release.
				m_ObjectPickerFacade = new TextBoxFacade(textBox, new ServiceProvider<IWorkingContext>(WorkingContext))
				{
					Adapter = adapter
				};
			}

			// This runs even when the adapter is null, so the control is handed null rather than
			// keeping a stale adapter.
			Control.SetModuleAdapter(HardwareInterfaceObjectPicker);
		} /* function Bind */


		/// <summary>
		/// Unbind view from properties
		/// </summary>
		protected override void Unbind()
		{
			base.Unbind();

			// Without a facade, nothing else was set up with it, so the module adapter reset and
			// the tooltip unsubscribe are skipped as well.
			if (m_ObjectPickerFacade == null)
				return;

			if (m_ObjectPickerFacade.IsDisposed == false)
				m_ObjectPickerFacade.Dispose();
			m_ObjectPickerFacade = null;

			Control.SetModuleAdapter(null);

			if (m_ToolTipInfo != null)
				m_ToolTipInfo.ToolTipInfoRequest -= ToolTipInfoOnToolTipInfoRequest;
		} /* function Unbind */

		#region Status Icon


		/// <summary>
		/// Gets list of property names that determine the status/version icon
		/// </summary>
		/// <returns>List of property names</returns>
		protected override IEnumerable<string> GetStatusIconRelevantPropertyNames()
		{
			// A change to the module or to the channel number refreshes the status icon.
			return new[]
						 {
							 "Configuration.Module",
							 "Configuration.ChannelNo"
						 };
		} /* function GetStatusIconRelevantPropertyNames */

		#endregion


		/// <summary>
		/// Creates the view control
		/// </summary>
		protected override HardwareInterface CreateViewControl()
		{
			var viewControl = base.CreateViewControl();
			viewControl.ViewWorkingContext = WorkingContext;
			return viewControl;
		}
#endregion

#region Methods

		/// <summary>
		/// Tooltip info request to get the txt to be shown within the tooltip
		/// </summary>
		/// <param name="sender">Event sender</param>
		/// <param name="e">Event arguments</param>
		void ToolTipInfoOnToolTipInfoRequest(object sender, ToolTipInfoEventArgs e)
		{
			// The provider is fetched again on each request instead of reusing the one captured in
			// Bind.
			var provider = HardwareInterfaceObjectPicker.GetService(typeof(IToolTipServiceProvider)) as IToolTipServiceProvider;
			ProvideFormattedToolTipInfo(e, provider);
		} /* function ToolTipInfoOnToolTipInfoRequest */

#endregion
	}
}
