using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.Basics.FormattedText;
using Siemens.Automation.Basics.FormattedText.Model;
using Siemens.Automation.CommonServices;
using Siemens.Automation.CommonServices.Printing;
using Siemens.Automation.CommonServices.Printing.Content;
using Siemens.Automation.CommonServices.Printing.Client;
using Siemens.Automation.CommonServices.Printing.Service;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.FrameApplication.WindowManager;
using Siemens.Automation.UI.Controls;
using Siemens.Welrator.Tech.TmBase.Editor;
using Siemens.Welrator.Tech.TechModules.DataBinding;
using RadioButton = Siemens.Automation.UI.Controls.RadioButton;

namespace Siemens.Welrator.Tech.Framework.Editor
{
	/// <summary>
	/// Base class for tech object configuration view
	/// </summary>
	abstract partial class AbstractConfigurationViewDlc<T> : TechAbstractViewDlc<T>, ICommandTarget, IDocumentationContentExtractor where T : ScrollableControl, new()
	{
		private const string s_StatusIconNamePostfix = "_StatusIcon";

		/// <summary>
		/// Shared placeholder adapter with a null image, assigned to frames whose icon is cleared
		/// instead of leaving their old adapter in place.
		/// </summary>
		private static readonly IPropertyAdapter s_DummyStatusIconPropertyAdapter = new PropertyAdapter<ImageResource>("Dummy_StatusIcon", (ImageResource)null);

		private PropertyContainerTreeNode m_StatusIconContainer;
		private IToolTipNotifications<ToolTipInfoEventArgs> m_ToolTipNotifications;

		/// <summary>
		/// Created on first use and added to the offline properties, so later lookups by name find
		/// the same node; only a node created here is removed again in Close.
		/// </summary>
		private PropertyContainerTreeNode StatusIconsContainer
		{
			get
			{
				PropertyContainerTreeNode statusIconsContainer = OfflineProperties["StatusIcons"] as PropertyContainerTreeNode;
				if (statusIconsContainer == null)
				{
					statusIconsContainer = new PropertyContainerTreeNode("StatusIcons", OfflineProperties, null);
					m_StatusIconContainer = statusIconsContainer;
					((PropertyContainerTreeNode)OfflineProperties).Add(statusIconsContainer);
				}
				return statusIconsContainer;
			}
		}

		#region Initialization
		/// <summary>
		/// Creates a tool tip notification object and adds a tool tip info request listener.
		/// </summary>
		/// <param name="viewControl">The view control for the tool tip notification</param>
		protected override IToolTipNotifications<ToolTipInfoEventArgs> CreateToolTipNotification(T viewControl)
		{
			m_ToolTipNotifications = base.CreateToolTipNotification(viewControl);
			m_ToolTipNotifications.ToolTipInfoRequest += OnToolTipInfoRequest;
			return m_ToolTipNotifications;
		}
		#endregion

		#region Event Handlers

		protected override void OnViewFrameChanged(IViewFrame currentViewFrame, IViewFrame previousViewFrame)
		{
			if (currentViewFrame != null && !IsOnline)
			{
				SetStatusIcon(currentViewFrame);
			}
		}

		protected override void OnViewStateGoneOffline()
		{
			base.OnViewStateGoneOffline();
			// The base switches to offline first, so the IsOnline check in SetStatusIcon lets the
			// icon through.
			SetStatusIcon(ViewFrame);
		}

		protected override void OnViewStateGoneOnline()
		{
			// Icons are cleared before the base switches to online, since they are set only while
			// offline.
			RemoveStatusIcon();
			base.OnViewStateGoneOnline();
		}

		public override void Close()
		{
			// Detaches the status icon node from the offline properties before disposing it, so
			// the container never holds a disposed child.
			if (m_StatusIconContainer != null && OfflineProperties != null)
			{
				((PropertyContainerTreeNode)OfflineProperties).Remove(m_StatusIconContainer);
				m_StatusIconContainer.Dispose();
				m_StatusIconContainer = null;
			}
			if (m_ToolTipNotifications != null)
			{
				// Unsubscribes so the notification object no longer calls back into this closed
				// view.
				m_ToolTipNotifications.ToolTipInfoRequest -= OnToolTipInfoRequest;
				m_ToolTipNotifications = null;
			}
			base.Close();
		}

		protected override object GetService(Type serviceType)
		{
			// The view itself serves command handling and documentation extraction; other services
			// go to the base class.
			if (serviceType == typeof(ICommandTarget) || serviceType == typeof(IDocumentationContentExtractor))
			{
				return this;
			}
			return base.GetService(serviceType);
		}

		private void OnToolTipInfoRequest(object sender, ToolTipInfoEventArgs e)
		{
			if (sender is RadioButton)
			{
				RadioButtonToolTipInfoRequest(sender, e);
			}
		}

		#endregion

		#region StatusIcon

		private void RemoveStatusIcon()
		{
			IFrameStatusIcon frameStatusIconService = (IFrameStatusIcon)ViewFrame.GetService(typeof(IFrameStatusIcon));
			if (frameStatusIconService != null)
			{
				frameStatusIconService.SetFrameStatusIconPropertyAdapter(ViewFrame.Id, s_DummyStatusIconPropertyAdapter);
				RemoveParentStatusIcon(ViewFrame, frameStatusIconService);
			}
		}

		/// <summary>
		/// Walks up while the parent is a tree node, clearing each parent's icon; it stops at the
		/// first parent with no aggregate adapter in the container.
		/// </summary>
		private void RemoveParentStatusIcon(IFrame frame, IFrameStatusIcon frameStatusIcon)
		{
			IFrame parentFrame = frame.ParentFrame;
			if (IsTreeNode(parentFrame))
			{
				frameStatusIcon.SetFrameStatusIconPropertyAdapter(parentFrame.Id, s_DummyStatusIconPropertyAdapter);
				StatusIconPropertyAdapter parentStatusIconPropertyAdapter = StatusIconsContainer[parentFrame.Id + s_StatusIconNamePostfix] as StatusIconPropertyAdapter;
				if (parentStatusIconPropertyAdapter != null)
				{
					StatusIconsContainer.Remove(parentStatusIconPropertyAdapter);
					RemoveParentStatusIcon(parentFrame, frameStatusIcon);
				}
			}
		}

		/// <summary>
		/// Only frames shown as nodes of a tree view get an icon, and only while offline.
		/// </summary>
		private void SetStatusIcon(IFrame frame)
		{
			if (!IsTreeNode(frame) || IsOnline)
			{
				return;
			}
			IFrameStatusIcon frameStatusIconService = (IFrameStatusIcon)frame.GetService(typeof(IFrameStatusIcon));
			StatusIconPropertyAdapter iconPropertyAdapter = CreateStatusIconPropertyAdapter();
			frameStatusIconService.SetFrameStatusIconPropertyAdapter(frame.Id, iconPropertyAdapter);
			SetParentStatusIcon(frame, frameStatusIconService, iconPropertyAdapter);
		}

		/// <summary>
		/// Each tree-node ancestor shares one aggregate adapter named "&lt;parent
		/// id&gt;_StatusIcon", which collects the icon adapters of all its children. For example,
		/// two children under parent "P" both feed "P_StatusIcon".
		/// </summary>
		private void SetParentStatusIcon(IFrame frame, IFrameStatusIcon frameStatusIcon, StatusIconPropertyAdapter iconPropertyAdapter)
		{
			IFrame parentFrame = frame.ParentFrame;
			if (!IsTreeNode(parentFrame))
			{
				return;
			}
			StatusIconPropertyAdapter statusIconPropertyAdapter = StatusIconsContainer[parentFrame.Id + s_StatusIconNamePostfix] as StatusIconPropertyAdapter;
			if (statusIconPropertyAdapter == null)
			{
				// The first child creates the aggregate; later children are added to it, so the
				// parent icon covers all of them.
				statusIconPropertyAdapter = new StatusIconPropertyAdapter(parentFrame.Id + s_StatusIconNamePostfix, iconPropertyAdapter);
				StatusIconsContainer.Add(statusIconPropertyAdapter);
			}
			else
			{
				statusIconPropertyAdapter.AddStatusRelevantProperty(iconPropertyAdapter);
			}
			frameStatusIcon.SetFrameStatusIconPropertyAdapter(parentFrame.Id, statusIconPropertyAdapter);
			// Recurses with the child's own adapter, so every ancestor gets the same leaf adapter
			// and not the parent's aggregate.
			SetParentStatusIcon(parentFrame, frameStatusIcon, iconPropertyAdapter);
		}

		/// <summary>
		/// A frame counts as a tree node when its parent is a hierarchy frame laid out as a tree
		/// view; null or a parent of another kind gives false.
		/// </summary>
		private static bool IsTreeNode(IFrame frame)
		{
			if (frame == null)
			{
				return false;
			}
			IHierarchyFrame parentFrame = frame.ParentFrame as IHierarchyFrame;
			if (parentFrame != null)
			{
				return parentFrame.LayoutBehavior.Layout == LayoutStyle.TreeView;
			}
			return false;
		}

		private StatusIconPropertyAdapter CreateStatusIconPropertyAdapter()
		{
			IEnumerable<string> statusIconRelevantPropertyNames = GetStatusIconRelevantPropertyNames();
			return new StatusIconPropertyAdapter(ViewFrame.Id + s_StatusIconNamePostfix, OfflineProperties, statusIconRelevantPropertyNames);
		}


		/// <summary>
		/// Names of the offline properties whose state decides this view's status icon.
		/// </summary>
		protected abstract IEnumerable<string> GetStatusIconRelevantPropertyNames();

		#endregion

		private void RadioButtonToolTipInfoRequest(object sender, ToolTipInfoEventArgs e)
		{
			var radioButton = (RadioButton)sender;
			IToolTipServiceProvider serviceprovider = GetToolTipServiceProvider(radioButton);
			ProvideFormattedToolTipInfo(e, serviceprovider);
		}

		protected static void ProvideFormattedToolTipInfo(ToolTipInfoEventArgs e, IToolTipServiceProvider serviceprovider)
		{
			if (serviceprovider != null)
			{
				var cascadingToolTip = new CascadingToolTip();
				string multiLanguageCascadedInfo = serviceprovider.MultiLanguageCascadedInfo.ToString();
				// The cascaded info is read only when it looks like XML; otherwise the tooltip
				// keeps an empty cascading part.
				if (ClearTextExtractor.IsLikeXml(multiLanguageCascadedInfo))
				{
					using (var xmlReader = XmlReader.Create(new StringReader(multiLanguageCascadedInfo)))
					{
						cascadingToolTip.ReadXml(xmlReader);
					}
				}
				e.ToolTipText = serviceprovider.MultiLanguageToolTipText;
				e.FixedFormattedTipInfo = TipInfoFactory.CreateTipInfo(cascadingToolTip, serviceprovider.ImageStreams);
			}
		}

		/// <summary>
		/// Retrieves the tooltip service provider object from the data-binding layer.
		/// </summary>
		/// <remarks>
		/// The property name of the property adapter, which is attached to the radio
		/// button, is deduced from the information contained in the radio button's Tag.
		/// </remarks>
		private IToolTipServiceProvider GetToolTipServiceProvider(RadioButton radioButton)
		{
			// A tag such as "Mode##1" gives the name "Mode"; a missing or unseparated tag gives an
			// empty name.
			string propertyName = GetPropertyNameFromRadioButtonTag(radioButton.Tag as string);
			// Without an adapter for the name, no provider is returned and the tooltip text stays
			// untouched.
			IPropertyAdapter relevantPropertyAdapter = PropertyContainer[propertyName];
			if (relevantPropertyAdapter != null)
			{
				return ServiceProviderHelper.AccessService<IToolTipServiceProvider>(relevantPropertyAdapter);
			}
			return null;
		}

		/// <summary>
		/// Gets the property name part from the _Tag String passed as parameter.
		/// Returns an empty string, if nothing is found.
		/// </summary>
		private static string GetPropertyNameFromRadioButtonTag(string tag)
		{
			if (!string.IsNullOrEmpty(tag))
			{
				int separatorIndex = tag.IndexOf("##", StringComparison.Ordinal);
				if (separatorIndex >= 0)
				{
					return tag.Substring(0, separatorIndex);
				}
			}
			return string.Empty;
		}

		#region ICommandTarget

		/// <summary>
		/// Called by Command Processor to get the object which is responsible for the command
		/// </summary>
		/// <param name="command">Command</param>
		/// <returns>true if object is responsible, otherwise false</returns>
		public bool IsResponsible(ICommand command)
		{
			return command != null && command.CommandID == "Common.DocumentSelectionRequest";
		}

		/// <summary>
		/// Called by Command Processor to inquire about command availability.
		/// </summary>
		/// <param name="command">Command</param>
		/// <param name="updateUi">Command UI Update</param>
		/// <returns>true if command is processed.</returns>
		public bool UpdateCommandUI(ICommand command, ICommandUIUpdate updateUi)
		{
			// The command is always reported as handled and, when UI state is asked for, as
			// enabled.
			if (updateUi != null)
			{
				updateUi.Enabled = true;
			}
			return true;
		}

		/// <summary>
		/// Execute command. Called by CommandProcessor.
		/// </summary>
		/// <param name="command">Command</param>
		/// <returns>result of command execution</returns>
		public CommandResult Execute(ICommand command)
		{
			// Only the documentation selection request returns a parameter naming this view as
			// both provider and object; other commands return Ok without one.
			if (IsResponsible(command))
			{

				var parameter = new DocumentationObjectParameter
				{
					DocumentationServiceProvider = this,
					DocumentationObject = this,
					SupportedDocumentationOptions = DocumentationOption.DocumentStart | DocumentationOption.SubordinateObject
				};
				return new CommandResult(CommandReturnCodes.Ok, parameter);
			}
			return new CommandResult(CommandReturnCodes.Ok);
		}

		/// <summary>
		/// Queries target to obtain undo/redo behavior for specified command. Called by CommandProcessor.
		/// </summary>
		/// <param name="command">Specified command to query.</param>
		/// <returns>The desired undo/redo behavior for the command.</returns>
		public TargetUndoBehavior GetUndoBehavior(ICommand command)
		{
			return TargetUndoBehavior.None;
		}

		/// <summary>
		/// Create macro for undo/redo. Called by CommandProcessor. Either returns null or creates a new InlineMacro.
		/// </summary>
		/// <param name="command">Specified command to query.</param>
		/// <returns>The new InlineMacro.</returns>
		public string CreateMacro(ICommand command)
		{
			return null;
		}

		/// <summary>
		/// Delivers the descriptions for a command. Called by CommandProcessor.
		/// </summary>
		/// <param name="command">Specified command instance.</param>
		/// <param name="simpleDescription">Simple command description.</param>
		/// <param name="detailedDescription">Detailed command description.</param>
		/// <param name="tooltipText">Tooltip.</param>
		public void GetDescription(ICommand command, out MultiLanguageString simpleDescription, out MultiLanguageString detailedDescription, out MultiLanguageString tooltipText)
		{
			simpleDescription = detailedDescription = tooltipText = (MultiLanguageString)"";
		}

		#endregion

		#region IDocumentationContentExtractor

		/// <summary>
		/// Get the content for an object
		/// </summary>
		/// <param name="contentProvidingObject">The object, that provides the content.</param>
		/// <param name="contentDocument">The document these contents are to append to.</param>
		/// <param name="eventLogger">event logger for documentation </param>
		public void GetContent(object contentProvidingObject, IClientContentDocument contentDocument, IDocumentationEventLogger eventLogger)
		{
			//NOP
		}

		/// <summary>
		/// Gets the subordinated objects of the specified content providing object based on the documentation and printing service
		/// </summary>
		/// <param name="contentProvidingObject">Content providing object</param>
		/// <param name="documentationAttributes">The documentation attributes</param>
		/// <returns>Object array with content providing children objects. May be null.</returns>
		public Object[] GetSubstructure(object contentProvidingObject, IDocumentationAttributes documentationAttributes)
		{
			// Returns the object itself as its only child, so documentation descends into it once.
			return new[] { contentProvidingObject };
		}

		#endregion
	}
}
