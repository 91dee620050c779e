/*
 * Builds and hosts a property-page tree control from an XML metadata file, using providers pulled
 * out of the current selection's property container. UpdatePropertyPage collects the providers and
 * rebuilds the tree through PropertyViewInit. It then has the connector service load data and
 * calls HandleTabView, which removes tabs based on wizard support and instance DB availability.
 * HandleTabView registers the editor support only after that pruning. While the tree is being
 * built, each node gets Status and Text adapters from LanguageEditorSupport. Layout state saved
 * during a Setup restore is reapplied whenever the tree is rebuilt, and Dispose releases the grid
 * controller and clears the provider's back-references to this view.
 */
using System;
using Siemens.Automation.FrameApplication.SessionMemory;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.Basics.FileService;
using Siemens.Automation.CommonServices;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.FrameApplication.PropertyEditor;
using Siemens.Automation.FrameApplication.ViewManager;
using Siemens.Automation.FrameApplication.WindowManager;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.UI.Controls;
using Siemens.Automation.UI.Controls.PropertyViewControl;
using Siemens.Welrator.PlcLanguages.TechnologicalService;
using Siemens.Welrator.Evvaza.Communications._Enums;
using Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport;
using Siemens.Welrator.Evvaza.Communications.WizardBase;

namespace Siemens.Welrator.Evvaza.Communications.PropertyPages
{
	/// <summary>
	/// Hosts a CommPropertyViewControl whose only child is the PropertyView; PropertyViewInit
	/// replaces that child each time it runs.
	/// </summary>
	public class CommPropertyView : AbstractViewDlc<CommPropertyViewControl>, IPropertyPageTab
	{
		#region Properties

		/// <summary>
		/// Set in UpdatePropertyPage from the selection's property container; it stays at its
		/// earlier value when the container has no matching adapter.
		/// </summary>
		internal ICommPropertyViewProvider CommPropertyViewProvider { get; set; }

		internal IPropertyPageXmlProvider PropertyPageXmlProvider { get; set; }

		internal ILanguageEditorSupport LanguageEditorSupport { get; set; }

		/// <summary>
		/// Tracks the view of the current frame; OnViewFrameChanged clears it when the frame is
		/// replaced.
		/// </summary>
		internal IView MyViewFrame { get; private set; }

		/// <summary>
		/// Supplies the instance DB and target that decide which tabs are shown; while it is null,
		/// HandleTabView returns early and PropertyViewInit adds no XML.
		/// </summary>
		private IWizardPropertyPageSupport m_PropertyPageSupport;
		private CommPropertyViewControl m_Control;
		/// <summary>
		/// Holds the state passed to a Setup restore; this can be a bare SessionReason marker
		/// rather than a layout, because OnGetSessionState returns SessionReason.Setup when no
		/// PropertyView exists.
		/// </summary>
		private object m_ViewSessionState;
		/// <summary>
		/// Created on first request in GetService and reused afterwards.
		/// </summary>
		private ILocalSelectionProvider m_LocalSelectionProvider;

		internal PropertyView PropertyView { get; private set; }

		#endregion

		#region ApplyControllerSettings

		/// <summary>
		/// Goes through the lazy getter, so the base class and this class share one control
		/// instance.
		/// </summary>
		protected override CommPropertyViewControl CreateViewControl()
		{
			return CommPropertyViewControl;
		}

		/// <summary>
		/// Only unsubscribes the adapter handler; PropertyViewInit removes and disposes the old
		/// view itself after calling this.
		/// </summary>
		internal void FreePropertyView()
		{
			if (PropertyView == null || PropertyView.IsDisposed)
				return;

			PropertyView.RetrievePropertyAdapters -= PropertyViewRetrievePropertyAdapters;
		}

		#endregion
		#region Dispose

		/// <summary>
		/// Tears down in order: the grid controller, then the host's children, the PropertyView,
		/// and finally the host control. Clearing the provider's PropertyViewControl and
		/// CommPropertyView keeps the provider from reaching the disposed view.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);

			if (!disposing)
				return;

			var commGridOverviewController = CommPropertyViewProvider?.GridOverviewController;
			if (commGridOverviewController?.DomainGridControl != null)
			{
				commGridOverviewController.DomainGridControl.DisposeGrid();
				commGridOverviewController.DomainGridControl = null;
				commGridOverviewController.ActiveControl = null;
				commGridOverviewController.ActiveControlBar = null;
			}
			commGridOverviewController?.Dispose();

			if (CommPropertyViewControl != null && CommPropertyViewControl.Controls.Count > 0)
				CommPropertyViewControl.Controls.Clear();
			if (PropertyView != null && !PropertyView.IsDisposed)
				PropertyView.Dispose();
			PropertyView = null;
			// The getter used on the line that clears the host's children creates the control if
			// it was never made, so m_Control is non-null here.
			if (!m_Control.IsDisposed)
				m_Control.Dispose();
			m_Control = null;

			if (CommPropertyViewProvider != null)
			{
				CommPropertyViewProvider.PropertyViewControl = null;
				CommPropertyViewProvider.CommPropertyView = null;
			}

			CommPropertyViewProvider = null;
		}

		#endregion

		#region Event handling methods

		/// <summary>
		/// Looks up "&lt;nodeID&gt;_Status" and "&lt;nodeID&gt;_Text"; for node "Overview" the keys
		/// are "Overview_Status" and "Overview_Text". If neither adapter exists, e.PropertyAdapters
		/// is left untouched. A status adapter also turns on the node's status icon.
		/// </summary>
		private void PropertyViewRetrievePropertyAdapters(object sender, TreeViewDataBindingEventArgs e)
		{
			string nodeID = PropertyView.GetTreeNodeId(e.TreeNode);
			IPropertyAdapter status = LanguageEditorSupport.GetPropertyContainer()[nodeID + "_Status"];
			IPropertyAdapter text = LanguageEditorSupport.GetPropertyContainer()[nodeID + "_Text"];
			if (status == null && text == null)
				return;

			e.PropertyAdapters = new Dictionary<string, IPropertyAdapter>();
			if (status != null)
			{
				e.TreeNode.ShowStatusIcon = true;
				e.PropertyAdapters.Add("Status", status);
			}
			if (text != null)
				e.PropertyAdapters.Add("Text", text);
		}

		protected override void OnViewFrameChanged(IViewFrame currentViewFrame, IViewFrame previousViewFrame)
		{
			base.OnViewFrameChanged(currentViewFrame, previousViewFrame);

			// Unregisters the XML provider and moves the Closed subscription from the old frame to
			// the new one, so at most one frame holds the handler.
			if (previousViewFrame != null)
			{
				(PropertyPageXmlProvider as EditorSupportBase)?.Unregister();
				previousViewFrame.Closed -= ViewFrame_Closed;
				MyViewFrame = null;
			}

			if (currentViewFrame == null)
				return;

			MyViewFrame = currentViewFrame.View;
			currentViewFrame.Closed += ViewFrame_Closed;
		}

		/// <summary>
		/// Removes the handler from the current ViewFrame, not necessarily from the sender.
		/// </summary>
		private void ViewFrame_Closed(object sender, EventArgs e)
		{
			if (ViewFrame != null) ViewFrame.Closed -= ViewFrame_Closed;
		}

		/// <summary>
		/// Handles only ILocalSelectionProvider requests; every other service type goes to the base
		/// class.
		/// </summary>
		protected override object GetService(Type serviceType)
		{
			if (serviceType != typeof(ILocalSelectionProvider))
				return base.GetService(serviceType);

			if (m_LocalSelectionProvider != null)
				return m_LocalSelectionProvider;

			m_LocalSelectionProvider = new LocalSelectionProvider();

			// Seeds the new provider with one fresh object, used as primary selection, domain
			// selection and the only list item, so the selection it reports is not empty.
			object scopeKeepAlive = new object();
			m_LocalSelectionProvider.SetSelection(scopeKeepAlive, scopeKeepAlive, new ArrayList() { scopeKeepAlive });

			return m_LocalSelectionProvider;
		}
		#endregion

		#region Window session handling

		/// <summary>
		/// Only Setup state is kept for PropertyViewInit; the base class still receives every
		/// state.
		/// </summary>
		protected override void OnRestoreSessionState(object sessionState, SessionReason sessionReason)
		{
			if (sessionReason == SessionReason.Setup)
				m_ViewSessionState = sessionState;

			base.OnRestoreSessionState(sessionState, sessionReason);
		}

		protected override object OnGetSessionState(SessionReason sessionReason)
		{
			// The SessionReason.Setup marker returned here stands in for "no layout";
			// PropertyViewInit skips a stored value of that type.
			if (PropertyView == null)
				return SessionReason.Setup;

			if (sessionReason == SessionReason.Setup)
				return SessionMemoryHelper.CreateLayoutSessionState(PropertyView);

			return base.OnGetSessionState(sessionReason);
		}
		#endregion

		#region GetToolTipNotifications

		/// <summary>
		/// Tooltips come from the PropertyView only when an instance DB is found, first through
		/// EnvironmentInstDb and then through WizardUtilities; otherwise null is returned.
		/// </summary>
		protected override IToolTipNotifications<ToolTipInfoEventArgs> CreateToolTipNotification(CommPropertyViewControl viewControl)
		{
			ICoreObject multiInstanceDb = null;

			if (m_PropertyPageSupport != null)
				multiInstanceDb = m_PropertyPageSupport.EnvironmentInstDb;

			if (multiInstanceDb == null)
				multiInstanceDb = WizardUtilities.GetMultiInstanceDb(m_PropertyPageSupport);

			if (multiInstanceDb != null)
				return PropertyView;

			return null;
		}

		#endregion

		#region  Public methods

		public CommPropertyViewControl CommPropertyViewControl
		{
			get { return m_Control ?? (m_Control = new CommPropertyViewControl()); }
		}

		/// <summary>
		/// Update property page. - Connection , Address & Block Settings page.
		/// </summary>
		public void UpdatePropertyPage(ISelectionProvider selectionProvider, IWorkingContext workingContext)
		{
			// A "CardReader" scope leaves the page exactly as it is.
			if (workingContext != null && workingContext.Scope == "CardReader")
				return;

			IServiceProvider serviceProvider = null;
			if (selectionProvider != null)
				serviceProvider = selectionProvider.PrimarySelection as IServiceProvider ?? selectionProvider.DomainSelection as IServiceProvider ?? selectionProvider as IServiceProvider;

			IPropertyContainer propertyBag = serviceProvider?.GetService(typeof(IPropertyContainer)) as IPropertyContainer;
			if (propertyBag != null)
			{
				// Container keys are the full type names of the requested interfaces.
				IPropertyAdapter propertyAdapter = propertyBag[typeof(IPropertyPageSupport).FullName];
				if (propertyAdapter != null)
					m_PropertyPageSupport = propertyAdapter.PropertyValue as IWizardPropertyPageSupport;

				propertyAdapter = propertyBag[typeof(ILanguageEditorSupport).FullName];
				if (propertyAdapter != null)
					LanguageEditorSupport = propertyAdapter.PropertyValue as ILanguageEditorSupport;

				propertyAdapter = propertyBag[typeof(IPropertyPageXmlProvider).FullName];
				if (propertyAdapter != null)
					PropertyPageXmlProvider = propertyAdapter.PropertyValue as IPropertyPageXmlProvider;

				propertyAdapter = propertyBag[typeof(ICommPropertyViewProvider).FullName];
				if (propertyAdapter != null)
					CommPropertyViewProvider = propertyAdapter.PropertyValue as ICommPropertyViewProvider;
			}

			// The tree is rebuilt only when the provider yields a non-empty file name; otherwise
			// the existing view stays.
			string xmlFileName = PropertyPageXmlProvider?.GetXmlFileName();
			if (!string.IsNullOrEmpty(xmlFileName))
				PropertyViewInit(xmlFileName, PropertyPageXmlProvider as IPropertyContainer);

			(PropertyPageXmlProvider as EditorSupportBase)?.ConnectorService?.LoadData();

			HandleTabView(selectionProvider);
		}

		/// <summary>
		/// Computes showProperty and showBlock, then prunes nodes. For example, a GET_Support
		/// provider with a SystemPlus subtype and an instance DB gets showBlock false, so the Block
		/// node is removed and the view hidden.
		/// </summary>
		public void HandleTabView(ISelectionProvider selectionProvider)
		{
			if (m_PropertyPageSupport == null || selectionProvider == null)
				return;

			ICoreAttributes subType = null;
			string subTypeInString = string.Empty;
			bool showProperty = true;
			bool showBlock = true;
			// Falls back to WizardUtilities when the environment has no instance DB.
			var instanceDb = m_PropertyPageSupport.EnvironmentInstDb ?? WizardUtilities.GetMultiInstanceDb(m_PropertyPageSupport);
			UpdateProviderPages(selectionProvider);

			var targetScope = m_PropertyPageSupport.EnvironmentTarget;
			if (targetScope != null)
				subType = targetScope.GetAttributeSet(typeof(ICoreAttributes)) as ICoreAttributes;

			if (subType != null)
				subTypeInString = subType.Subtype;

			// check wizard support at InstrDB
			bool wizardInstrDB = true;
			string wizardScopeInstDB = string.Empty;
			if (CommPropertyViewProvider != null)
				wizardInstrDB = CommPropertyViewProvider.GetWizardSupport(out wizardScopeInstDB);

			// check if PropertyView could be removed
			if (!wizardInstrDB || instanceDb == null)
				showProperty = false;

			// check wizard support for a certain communication type
			if (CommPropertyViewProvider != null)
			{
				string type = CommPropertyViewProvider.GetType().ToString();
				if (type == "Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport.GET_Support" ||
					type == "Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport.PUT_Support")
				{
					if (WizardUtilities.IsSystemPlus(subTypeInString) || instanceDb == null)
						showBlock = false;
				}
			}

			// no generation of IDB - no settings for the block addresses are needed
			if (instanceDb == null)
				showBlock = !WizardUtilities.IsInstanceDbSupported(m_PropertyPageSupport);

			// wizard is PG communication
			if (wizardScopeInstDB == "PG" && wizardInstrDB)
			{
				showBlock = true;
				showProperty = true;
			}

			// remove tabs that are not needed
			if (PropertyView != null)
			{
				// Connection and Overview are removed only when an instance DB exists.
				if (!showProperty || !showBlock)
				{
					if (instanceDb != null)
					{
						PropertyView.RemoveNode("Connection");
						PropertyView.RemoveNode("Overview");
					}
				}
			}

			if (PropertyView != null && !showBlock)
			{
				if (instanceDb != null)
					PropertyView.RemoveNode("Block");

				// The view is hidden whenever showBlock is false, even when no node was removed.
				PropertyView.Hide();
			}

			// register editor support after checking all tabs in HandleTabView
			if (PropertyPageXmlProvider != null)
				((EditorSupportBase)PropertyPageXmlProvider).Register();
		}

		/// <summary>
		/// Skips views with at most one node. It refreshes the editor support's page support, then
		/// switches the wizard to Lifelist when the worked-on object is a Lifelist block.
		/// </summary>
		public void UpdateProviderPages(ISelectionProvider selectionProvider)
		{
			if (selectionProvider == null || PropertyView == null || PropertyView.NodesCount <= 1)
				return;

			if (m_PropertyPageSupport != null && m_PropertyPageSupport.EnvironmentTarget != null && ((EditorSupportBase)PropertyPageXmlProvider).SupportClassComment != null)
				((EditorSupportBase)PropertyPageXmlProvider).UpdatePropertyPageSupport(m_PropertyPageSupport);

			var coreObj = selectionProvider.WorkedOnObject as ICoreObject;
			if (coreObj == null)
				return;

			if (CommPropertyViewProvider != null && CommPropertyViewProvider.GetBlockKind(coreObj) == BlockKind.Lifelist)
				CommPropertyViewProvider.SetWizardBlockKindDepends(BlockKind.Lifelist);
		}

		public void CallBack_CreatePropPageUserControl(Control control)
		{
		}

		/// <summary>
		/// Disposes the previous view, builds a new one between BeginInit and EndInit, and fills it
		/// from the metadata file.
		/// </summary>
		public void PropertyViewInit(string metaFile, IPropertyContainer pagePropertyContainer)
		{
			// Property View
			if (PropertyView != null && !PropertyView.IsDisposed)
			{
				FreePropertyView();
				CommPropertyViewControl.Controls.Remove(PropertyView);
				PropertyView.Dispose();
			}
			PropertyView = new Siemens.Automation.UI.Controls.PropertyViewControl.PropertyView();
			PropertyView.AllowTreeViewRunTimeDatabinding = true;
			PropertyView.InitializePropertyContainer(pagePropertyContainer);

			PropertyView.RetrievePropertyAdapters += PropertyViewRetrievePropertyAdapters;

			PropertyView.AccessibleName = "PropertyPageViewControl";

			PropertyView.AccessibleName = "acPropertyPageViewControl";
			PropertyView.Dock = DockStyle.Fill;
			PropertyView.BeginInit();

			// The provider's callback entries are copied, and this view is added under
			// "CommunicationsFactory" so the XML callbacks can reach it.
			IDictionary<string, object> wizardCallbackDictionary = CommPropertyViewProvider == null ? new Dictionary<string, object>() : CommPropertyViewProvider.GetWizardCallbackSupport();

			IDictionary<string, object> propertyDictionary = wizardCallbackDictionary;
			IDictionary<string, object> callbackDictionary = new Dictionary<string, object>();

			if (propertyDictionary.Count > 0)
			{
				foreach (string key in propertyDictionary.Keys)
				{
					object value;
					if (propertyDictionary.TryGetValue(key, out value))
						callbackDictionary.Add(key, value);
				}
			}

			callbackDictionary.Add("CommunicationsFactory", this);

			FilePath metaFileInPath = FilePath.CreateFilePath(default(FileServiceStrategy), metaFile);

			// When the file does not exist, no XML is added and the tree stays empty.
			if (((EditorSupportBase)PropertyPageXmlProvider).WizardFileService.FileService.ExistsFile(metaFileInPath))
			{
				using (PlatformStream metaStream = ((EditorSupportBase)PropertyPageXmlProvider).WizardFileService.FileService.OpenFile(metaFile))
				{
					var xDoc = SecureXDocument.Load(metaStream);
					var xNamespace = System.Xml.Linq.XNamespace.Get("http://www.siemens.com/Automation/2010/05/UI/Controls/PropertyViewControl");

					// Finds the TreeNode whose nodeID is "Overview" in the PropertyViewControl XML
					// namespace.
					var statusNode = (from x in xDoc.Root.Descendants(xNamespace + "TreeNode")
					                  where x.Attribute("nodeID").Value == "Overview"
					                  select x).FirstOrDefault();

					if (statusNode != null)
					{
						// assign label name from wizard to General tabpage
						IPropertyAdapter text = this.LanguageEditorSupport.GetPropertyContainer()["Overview_Text"];
						if (text != null)
						{
							// Replaces the node's text with a "Resource." reference built from the
							// wizard's label resource id.
							statusNode.Attribute("text").Value = "Resource." + ((MultiLanguageString)text.PropertyValue).ResourceId;
						}
					}

					// The edited XDocument is copied into a SecureXmlDocument because AddXml takes
					// that type.
					SecureXmlDocument xmlDocument = new SecureXmlDocument();
					using (var xmlReader = xDoc.CreateReader())
					{
						xmlDocument.Load(xmlReader);
					}

					if (m_PropertyPageSupport != null)
						PropertyView.AddXml(xmlDocument, callbackDictionary);

				}
			}

			PropertyView.ShowTree = true;

			// restore session state, e.g. when switching between multiple languages
			if (m_ViewSessionState != null && !(m_ViewSessionState is SessionReason))
				SessionMemoryHelper.ApplyLayoutSessionState(m_ViewSessionState, PropertyView);

			if (CommPropertyViewProvider != null)
			{
				// These back-references are cleared again in Dispose.
				CommPropertyViewProvider.PropertyViewControl = PropertyView;
				CommPropertyViewProvider.CommPropertyView = this;
			}

			PropertyView.EndInit();
			// The view is added to the host only after EndInit has completed.
			CommPropertyViewControl.Controls.Add(PropertyView);
		}
		#endregion

		//method to avoid overriding the SelectionProvider of the CommonPropView.cs in CommonServices.UserDialogs

		public ILocalSelectionProvider SelectionProvider()
		{
			// Returns the same lazily created provider that GetService hands out.
			return (ILocalSelectionProvider)GetService(typeof(ILocalSelectionProvider));
		}
	}
}
