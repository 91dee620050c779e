using System;
using Siemens.Automation.FrameApplication.ControlCommandRouting;
using Siemens.Welrator.HwConfiguration.Connections.Model;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;
using Siemens.Automation.FrameApplication.ViewManager.SubView;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Automation.UI.Controls.PropertyViewControl;
using Siemens.Automation.DomainServices.DomainGrid;

using Siemens.Welrator.HwConfiguration.Basics.Basics;

using Siemens.Welrator.Evvaza.Communications._Helpers;
using Siemens.Welrator.Evvaza.Communications.UCWizard.Controls;
using Siemens.Welrator.Evvaza.Communications.WizardBase;
using Siemens.Welrator.Evvaza.Communications._Interfaces;


namespace Siemens.Welrator.Evvaza.Communications.PropertyPages
{
  /// <summary>
  /// Simple embedding of the connection table.
  /// </summary>
  public class CommGridOverviewController : IDisposable, ISubView, IServiceProvider
  {
    #region Members
    // The Grid
    private Grid m_Grid;

    // The Domain-Grid 
    private IDomainGrid m_DomainGrid = null;

    // The current working context
    private IWorkingContext m_WorkingContext = null;
    // This reference saves the current wizard base
    private ITService m_WizardBase = null;
    // This reference holds the domain grid control
    private Control m_Control = null;
    // This reference holds the additional domain grid control
    private Control m_ControlBar = null;
    // This reference holds the connection overview buttonbar control
    private AcknowledgeArea	m_ButtonBar = null;
    // This reference holds the current selection provider
    private ILocalSelectionProvider m_SelectionProvider = null;
    // Access the TIA Icon Service
    private IconService m_IconService = null;
    // provide the facade for the hw objects model
    private IEvvazaBasicsFacade m_EvvazaBasicsFacade = null;
    // Keep track on the current target online state
    private bool m_IsOnline = false;
    // The following lines define the command target
    private SubViewServicesProvider m_SubViewServicesProvider;
    // This reference holds the property view
    private CommPropertyView m_PropertyView;
    #endregion

    #region Properties
    private IEvvazaBasicsFacade EvvazaBasicsFacade
    {
      get
      {
        // Loaded once through the DlcManager and then reused. m_WorkingContext must already be set
        // by Init.
        if (m_EvvazaBasicsFacade == null)
          m_EvvazaBasicsFacade = (IEvvazaBasicsFacade)m_WorkingContext.DlcManager.Load("Siemens.Welrator.HwConfiguration.Basics.Basics.EvvazaBasicsFacade");
        return m_EvvazaBasicsFacade;
      }
    }

    internal Control ActiveControl
    {
      get { return m_Control; }
      set { m_Control = value; }
    }
    internal Control ActiveControlBar
    {
      get { return m_ControlBar; }
      set { m_ControlBar = value; }
    }

    /// <summary>
    /// Gets or sets the propertyView.
    /// </summary>
    /// <value>The propertyView.</value>
    internal CommPropertyView PropertyView
    {
      get { return m_PropertyView; }
      set
      {
        // Assigning an equal value is ignored.
        if (Object.Equals(m_PropertyView, value))
          return;
        m_PropertyView = value;
      }
    }
    #endregion

    #region TIA Class Integration
    /// <summary>
    /// This methods will be called on the property viewer callback to hook up the control in it.
    /// </summary>
    /// <param name="control"></param>
    public void CommGridOverviewCustomLayoutUserControlCallBack(Control control)
    {
      // A null control is ignored and the previous control is kept.
      if (control == null)
        return;
      m_Control = control;
    }
    /// <summary>
    /// This methods will be called on the property viewer callback to hook up the additional control in it.
    /// </summary>
    /// <param name="control"></param>
    public void CommOverviewBarCustomLayoutUserControlCallBack(Control control)
    {
      // A null control is ignored and the previous bar control is kept.
      if (control == null)
        return;
      m_ControlBar = control;
    }
    #endregion

    #region Event Handler
    /// <summary>
    /// Handles the delete button press.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnDeleteRequested(object sender, EventArgs e)
    {
      ICollection	col = m_SelectionProvider.GetSelectedComponents();
      if (col == null || col.Count < 1)
        return;
      IEnumerator enCol = col.GetEnumerator();
      IList commandList = new System.Collections.ArrayList();
      enCol.Reset();
      while (enCol.MoveNext())
      {
        CoreObjectSelection cos = enCol.Current as CoreObjectSelection;

        if (cos != null)
        {
          ICoreObject objectToDelete = cos.SelectedObject;
          commandList.Add(objectToDelete);

          // if connection EndPoint selected for deletion, delete remote EndPoint too
          if (objectToDelete.GetObjectType().FullName.Equals(BlockConnectionPointData.FullName))
          {
            // Deleting one end of a connection also deletes its partner endpoint, so both go in
            // the same delete command. A null result means there is no linked partner, and only
            // the selected endpoint is deleted.
            ICoreObject remoteEndPoint = m_WizardBase.Utilities.ConnectionService.ConnLinkModel.GetRemoteConnPoint(objectToDelete);
            if (remoteEndPoint != null)
            {
              commandList.Add(remoteEndPoint);
            }
          }
        }
      }

      ICommandProcessor commandProcessor = m_WorkingContext.DlcManager.Load("Siemens.Automation.CommonServices.CommandProcessor") as ICommandProcessor;
      // Without the command processor nothing is deleted and the selection is left as it is.
      if (commandProcessor == null)
        return;
      ICommand	cmd = commandProcessor.CreateCommand("Common.Delete");
      // The local target is passed as the context object of the delete.
      ICoreObject	contextObject = m_WizardBase.EditorSupport.DataContainer.LocalTarget;
      cmd.Arguments.Add("WorkingContext", m_WorkingContext);
      cmd.Arguments.Add("ContextObject", contextObject);
      // All selected objects and their remote endpoints are handed to a single "Common.Delete"
      // command, so they are deleted in one execution.
      cmd.CommandObjects = commandList;
      commandProcessor.Execute(cmd);
    }
    /// <summary>
    /// Handles the selection changed. Enables the delete button if entry with delete possibility is in selction.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnSelChanged(object sender, EventArgs e)
    {
      ICollection col = m_SelectionProvider.GetSelectedComponents();
      if (col != null && col.Count >= 1)
      {
        IEnumerator	enCol = col.GetEnumerator();
        enCol.Reset();
        while (enCol.MoveNext())
        {
          CoreObjectSelection cos = enCol.Current as CoreObjectSelection;
          IConfigBase startConfigObject = EvvazaBasicsFacade.GetConfigObject(cos.SelectedObject);
          if (startConfigObject != null)
          {
            AttributeAccessCode attrCode = new AttributeAccessCode();
            string configObjectTypeName = ((IConfigObject)startConfigObject).AttributeAccess.GetAnyAttribute<string>("ConfigObjectTypeName", attrCode, string.Empty);
            // The loop writes the button state once per entry that has a config object, so the
            // last such entry in the selection decides it. Entries without a config object, or an
            // online target, leave the button as it was.
            if (!IsTargetOnline() && m_ButtonBar != null)
              m_ButtonBar.DeleteButton.Enabled = configObjectTypeName.Length > 0;
          }
        }
      }
      else
      {
        // An empty or missing selection always disables the delete button.
        if (m_ButtonBar != null)
          m_ButtonBar.DeleteButton.Enabled = false;
      }
    }
    #endregion

    #region Methods
    /// <summary>
    /// Dispose the grid control to unregister the keyboard hook.
    /// </summary>
    internal void Unload()
    {
      // DisposeGrid must run before the reference is cleared. Setting null through the property
      // also clears m_Grid.
      if (DomainGridControl != null)
        DomainGridControl.DisposeGrid();
      DomainGridControl = null;

      ActiveControl = null;
      ActiveControlBar = null;
    }
    /// <summary>
    /// Create the domain grid.
    /// </summary>
    internal void Init(IWorkingContext workingContext, ITService wizardBase)
    {
      // If either argument is null, the fields stay unset. IsTargetOnline then reports offline and
      // no grid is created.
      if (workingContext == null)
        return;
      m_WorkingContext = workingContext;

      if (wizardBase == null)
        return;
      m_WizardBase = wizardBase;

      // The domain grid is only created when an instance DB exists, either from the environment or
      // as a multi-instance DB.
      if ((m_WizardBase.EditorSupport.PropertyPageSupportFacade.EnvironmentInstDb ??
        WizardUtilities.GetMultiInstanceDb(m_WizardBase.EditorSupport.PropertyPageSupportFacade)) != null )
        InitDomainGrid();

      // The online state is cached here. IsTargetOnline refreshes it whenever it is called.
      m_IsOnline = IsTargetOnline();
    }
    /// <summary>
    /// Create the domain grid.
    /// </summary>
    internal void InitDomainGrid()
    {
      // m_Control is set by the property viewer callback. If the callback has not run yet, no grid
      // is created.
      if (m_Control == null)
        return;

      // Handlers are removed before the grid is loaded again, so repeated calls do not subscribe
      // twice. Removing with a new delegate works because delegates compare equal by target and
      // method.
      if (m_DomainGrid != null && m_Grid != null)
      {
        if (m_Grid.Body != null)
          m_Grid.Body.DeleteRequested -= new DeleteRequestedEventHandler(OnDeleteRequested);
        if (m_SelectionProvider != null)
          m_SelectionProvider.SelectionChanged -= new EventHandler(OnSelChanged);
      }

      ICommandProcessor cmdProcessor = m_WorkingContext.DlcManager.Load("Siemens.Automation.CommonServices.CommandProcessor") as ICommandProcessor;
      if (cmdProcessor == null)
        return;
      ICommand cmd = cmdProcessor.CreateCommand("Evvaza.Application.LoadConnTableForPG");
      IList contextObjectColl = new ArrayList();
      // The connection table is loaded for the local target, which is also the grid's context
      // object.
      object contextObject = m_WizardBase.EditorSupport.DataContainer.LocalTarget;
      contextObjectColl.Add(contextObject);
      cmd.Arguments.Add("WorkingContext", m_WorkingContext);
      cmd.Arguments.Add("ContextObject", contextObject);
      if (contextObjectColl.Count == 0)
        contextObjectColl.Add(this);
      cmd.CommandObjects = contextObjectColl;
      ICommand res = cmdProcessor.Execute(cmd);
      if (res.CommandResult.ReturnCode == CommandReturnCodes.OK)
      {
        if (res.CommandResult.ReturnValue != null)
        {
          // The setter resolves m_Grid from the new domain grid. It must run before the
          // DeleteRequested subscription below, which needs m_Grid.
          DomainGridControl = res.CommandResult.ReturnValue as IDomainGrid;
          ArrayList contextObjectList = new ArrayList();
          contextObjectList.Add(contextObject);
          m_DomainGrid.SetContextObject(contextObjectList);
          m_DomainGrid.RefreshData("Siemens.Welrator.HwConfiguration.Application.UserInterface.TableViews.ConnectionTable.Service.ConnectionViewService");

          m_SelectionProvider = (m_DomainGrid as IServiceProvider).GetService(typeof(ILocalSelectionProvider)) as ILocalSelectionProvider;
          m_SelectionProvider.SelectionChanged += new EventHandler(OnSelChanged);

          m_Control.Controls.Add(m_DomainGrid.GetBaseControl());
          if (m_Grid != null && m_Grid.Body != null)
          {
            m_Grid.Body.DeleteRequested += new DeleteRequestedEventHandler(OnDeleteRequested);
          }
        }
      }

      // set small columns to a common width
      if (m_Grid == null)
        return;
      // Columns narrower than 100 are set to 80. For example, 60 becomes 80 and 95 becomes 80,
      // while 100 and wider keep their width.
      int colCount = m_Grid.Body.Columns.Count;
      for (int i = 0; i < colCount; i++)
      {
        if (m_Grid.Body.Columns[i].Width < 100)
          m_Grid.Body.Columns[i].Width = 80;
      }
    }
    /// <summary>
    /// Creates the button bar with the delete button.
    /// </summary>
    internal void InitButtonBar()
    {
      // Detaches the handler from a button bar created by an earlier call, so a click never runs
      // the delete twice.
      if (m_ButtonBar != null && m_ButtonBar.DeleteButton != null)
        m_ButtonBar.OnDeleteClick -= new EventHandler<EventArgs>(OnDeleteRequested);

      m_IconService = m_WorkingContext.DlcManager.Load("Siemens.Automation.CommonServices.IconService") as IconService;
      if (m_IconService != null && m_ControlBar != null)
      {
        m_ButtonBar = new AcknowledgeArea(m_IconService);
        m_ButtonBar.OnDeleteClick += new EventHandler<EventArgs>(OnDeleteRequested);
        // The delete button starts disabled until a selection change enables it.
        m_ButtonBar.DeleteButton.Enabled = false;
        m_ButtonBar.Dock = DockStyle.Fill;
        m_ControlBar.Controls.Add(m_ButtonBar);
      }

      // Keep track on the current target online state
      if (m_WizardBase != null)
        m_IsOnline = IsTargetOnline();

      // disable some elements when behind an online target
      if (m_IsOnline == true)
        SetGridReadOnly(true);
    }
    /// <summary>
    /// Enable/disable actions in the view depending on online status of DL/DLC object.
    /// </summary>
    /// <param name="setReadOnly"></param>
    internal void SetGridReadOnly(bool setReadOnly)
    {
      // Read-only only disables the delete button; the control itself is not disabled. Leaving
      // read-only enables the button whatever is selected.
      if (setReadOnly == true)
      {
        // Display the delete button with the deactivated state.
        if (m_ButtonBar != null)
        {
          m_ButtonBar.DeleteButton.Enabled = false;
        }
      }
      else
      {
        // Enable the control and display the
        // delete button with the activated state.
        if (m_Control != null)
          m_Control.Enabled = true;

        if (m_ButtonBar != null)
        {
          m_ButtonBar.DeleteButton.Enabled = true;
        }
      }
    }
    #endregion

    #region Public Property
    internal IDomainGrid DomainGridControl
    {
      get { return m_DomainGrid; }
      set
      {
        m_DomainGrid = value;
        if (m_DomainGrid != null)
        {
          // Dropping the services provider makes it rebuild lazily around the new grid.
          m_SubViewServicesProvider = null;
          CustomLayoutUserControl customLayOut = m_Control as CustomLayoutUserControl;
          if (customLayOut == null)
            return;

          IServiceProvider serviceProvider = m_DomainGrid as IServiceProvider;
          if (serviceProvider == null)
            return;
          m_Grid = serviceProvider.GetService(typeof(IGrid)) as Grid;
          if (m_Grid == null)
            return;
          // Registers this object as the ISubView of the grid, so grid services can reach the
          // controller.
          m_Grid.AddService(typeof(ISubView), this);

          Control ctrl = m_Grid as Control;
          customLayOut.Controls.Add(ctrl);
        }
        else
          m_Grid = null;
      }
    }
    #endregion
    #region Is Online
    /// <summary>
    /// Check whether the current wizard base is online or not.
    /// </summary>
    /// <returns></returns>
    internal bool IsTargetOnline()
    {
      // No wizard base available.
      if (m_WizardBase == null)
        return false;

      ICoreObject localTarget = m_WizardBase.EditorSupport.DataContainer.LocalTarget;
      WizardOnlineHelper	onlineHelper = m_WizardBase.OnlineHelper;
      if (onlineHelper != null)
        m_IsOnline = onlineHelper.IsHandleTargetOnline(localTarget);
      return m_IsOnline;
    }
    #endregion

    /// <summary>
    /// Dispose method of the class
    /// </summary>
    /// <param name="disposing"></param>
    protected virtual void Dispose(bool disposing)
    {
      // Only managed cleanup is done. Without a finalizer, a call with false does nothing.
      if (disposing == false)
        return;

      if (m_SelectionProvider != null)
        m_SelectionProvider.SelectionChanged -= new EventHandler(OnSelChanged);

      if (m_Grid != null)
      {
        m_Grid.Body.DeleteRequested -= new DeleteRequestedEventHandler(OnDeleteRequested);
      }

      if (m_ButtonBar != null)
      {
        m_ButtonBar.Dispose();
        m_ButtonBar = null;
      }
    }

    #region IDisposable Members
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    #endregion

    #region IServiceProvider Member

    private System.IServiceProvider ServicesProvider
    {
      get
      {
        // Built on first use from the current grid and domain grid. The undo context shares
        // UniqueInstanceName with ISubView.InstanceName.
        if (m_SubViewServicesProvider == null)
        {
          m_SubViewServicesProvider = new SubViewServicesProvider(
            new ControlCommandMediator(m_Grid, m_WorkingContext, new GridCommandTarget(m_DomainGrid)),
            (m_DomainGrid as IServiceProvider).GetService(typeof(ILocalSelectionProvider)) as ILocalSelectionProvider,
            new GridViewSessionStateProvider(m_Grid), new GridUndoDisplayContext(UniqueInstanceName));
        }
        return m_SubViewServicesProvider;
      }
    }

    object IServiceProvider.GetService(Type serviceType)
    {
      return ServicesProvider.GetService(serviceType);
    }

    #endregion

    #region ISubView

    Control ISubView.Control
    {
      get { return m_Grid; }
    }
    /// <summary>
    /// The same name identifies both the sub view and its undo display context.
    /// </summary>
    private const string UniqueInstanceName = "WizardConnectionOverview";
    string ISubView.InstanceName
    {
      get { return UniqueInstanceName; }
    }

    #endregion
  
  }
}
