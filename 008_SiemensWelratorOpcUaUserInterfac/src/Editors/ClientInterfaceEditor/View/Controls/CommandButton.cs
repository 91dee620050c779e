/*
 * Provides a base class for button controls that take their collaborators from a button panel
 * acting as service provider, and a tooltip helper they use through AddToolTip. A command is run
 * by loading the platform command processor and executing a command built from a name, the given
 * objects and the panel's command target. Tooltip texts are looked up only on request: when a
 * registered control asks for one, its accessible name is rewritten into a resource key and a help
 * key.
 */
using System;
using System.Collections;
using System.Drawing;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.OnlineHelp;
using Siemens.Automation.UI.Controls;
using Siemens.Welrator.OpcUa.Bl.NamedConstants;
using Siemens.Welrator.OpcUa.UserInterface.ButtonPanel;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.OpcUa.UserInterface.Controls;
using Control = System.Windows.Forms.Control;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.View.Controls
{
	internal abstract class CommonButtonControl : UserControl
	{
		#region Fields

		private readonly IDlcManager m_DlcManager;
		protected readonly IView m_View;
		protected readonly IButtonPanel m_ButtonPanel;
		protected readonly IServiceProvider m_ServiceProvider;
		protected readonly IObjectFrameNavigationService m_ObjectFrameNavigationService;
		private readonly IToolTips m_ToolTips = new ToolTips();

		#endregion

		#region Constructor

		/// <summary>
		/// When serviceProvider is not an IButtonPanel, the panel, view and navigation service all
		/// stay null, and FireCommand then passes a null target.
		/// </summary>
		protected CommonButtonControl(IDlcManager dlcManager, IServiceProvider serviceProvider)
		{
			m_DlcManager = dlcManager;
			m_ServiceProvider = serviceProvider;

			m_ButtonPanel = serviceProvider as IButtonPanel;
			m_View = m_ButtonPanel?.GetService<IView>();
			m_ObjectFrameNavigationService = m_ButtonPanel?.GetService<IObjectFrameNavigationService>();
		}

		#endregion

		/// <summary>
		/// Returns a greyed version of the icon as a bitmap, or null when the icon service cannot
		/// be loaded.
		/// </summary>
		protected Bitmap GetInactiveIcon(Icon input)
		{
			var iconService = m_DlcManager.Load("Siemens.Automation.CommonServices.IconService") as IIconService;

			var resource = new ImageResource(input);
			var inactive = iconService?.Inactive(resource);

			return inactive?.Icon().ToBitmap();
		}



		/// <summary>
		/// Does nothing for a null or empty command name or when no command processor can be
		/// loaded; otherwise creates the command and then executes it.
		/// </summary>
		protected void FireCommand(IList commandObjects, string command)
		{
			if (string.IsNullOrEmpty(command))
			{
				return;
			}

			var commandProcessor = m_DlcManager.Load("Siemens.Automation.CommonServices.CommandProcessor") as ICommandProcessor;

			if (commandProcessor == null)
			{
				return;
			}

			var target = m_ButtonPanel?.GetService<ICommandTarget>();
			// Input validation is switched off for every command fired through this method.
			var commandOptions = new NameObjectCollection { { "RequiresInputValidation", "false" } };

			var createdCommand = commandProcessor.CreateCommand(command, commandObjects, commandOptions, target);
			commandProcessor.Execute(createdCommand);
		}

		protected void AddToolTip(Control control)
		{
			m_ToolTips.AddToolTip(control);
		}
	}

	/// <summary>
	/// Each AddToolTip call creates a ToolTipInfo bound to the control and registers it with the
	/// tip provider; the texts are filled in only when a tooltip is requested.
	/// </summary>
	internal class ToolTips : IToolTips
	{
		private ToolTipInfo m_ToolTipInfoItem;
		private ITipInfoProvider TipInfoProvider { get; } = TipInfoProviderFactory.Create();

		void IToolTips.AddToolTip(Control control)
		{
			m_ToolTipInfoItem = new ToolTipInfo();
			m_ToolTipInfoItem.AutoConnect(control);
			m_ToolTipInfoItem.ToolTipInfoRequest += OnToolTipRequest;
			
			TipInfoProvider.Register(m_ToolTipInfoItem);
		}

		private void OnToolTipRequest(object sender, ToolTipInfoEventArgs e)
		{
			if (!(sender is Control item))
			{
				return;
			}

			// Helps us to grab the Textvalue name. ControlName -> ToolTipText
			var nameToolTip = item.AccessibleName.Replace("control", "toolTip");
			// Example: an accessible name "addButton_control" gives the keys "addButton_toolTip"
			// and "addButton_help"; every occurrence of "control" is replaced.
			var nameHelp = item.AccessibleName.Replace("control", "help") ?? "";

			var toolTipString = new MultiLanguageString(nameToolTip, typeof(Resources.ClientEditor));
			m_ToolTipInfoItem.ToolTipStandardText = toolTipString;

			// Helps us to grab the Textvalue helpname. ControlName -> Helptext
			TipInfoProvider.TryResolve(HelpIds.GetHelpId(nameHelp), null, out var helpTip);
			// The resolved help tip is cascaded under the standard text, and both are handed back
			// to the requester through the event arguments.
			m_ToolTipInfoItem.CascadedTipInfo = helpTip;

			e.ToolTipText = m_ToolTipInfoItem.ToolTipStandardText;
			e.FixedFormattedTipInfo = m_ToolTipInfoItem.CascadedTipInfo;
		}
	}
}
