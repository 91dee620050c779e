using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.PlcLanguages.TechnologicalService;

namespace Siemens.Welrator.Tech.Framework.Editor
{
  /// <summary>
  /// Opens the editor of a technology object: the command target of the open-editor commands
  /// (ids holding "OpenEditor"). It is responsible for such a command whose object is one of its
  /// add-in's and that it can open, and opens the editor only when OnCanOpenEditor agrees.
  /// </summary>
  public class EditorStarter : IDlc, ICommandTarget, System.IServiceProvider
  {
    /// <summary>True when the command carries a core object.</summary>
    protected virtual bool CanOpen(ICommand command)
    {
      return Util.GetCoreObjectFromCmd(command) != null;
    }

    /// <summary>The last check before the editor opens; may tell the user why it does not.</summary>
    protected virtual bool OnCanOpenEditor(ICommand command)
    {
      return CanOpen(command);
    }

    /// <summary>
    /// Opens the editor of the command's object: Ok with the object as return value, or Cancel
    /// when the editor may not open, the object has no domain class or the host defines no views
    /// for the editor.
    /// </summary>
    public virtual CommandResult OnExecute(ICommand command)
    {
      if (!OnCanOpenEditor(command))
      {
        return new CommandResult(CommandReturnCodes.Cancel);
      }
      ICoreObject coreObject = Util.GetCoreObjectFromCmd(command);
      Domain.DomainClass domainClass = Util.GetDomainClass(WorkingContext, coreObject);
      var viewManager = (IViewManager)WorkingContext.DlcManager.Load("Siemens.Automation.FrameApplication.ViewManager");
      // the editor kind is the last part of the command id ("...OpenEditorFromPNV.Configuration")
      string editorKind = command.CommandID.Substring(command.CommandID.LastIndexOf('.') + 1);
      IList<string> viewIds = viewManager.GetEditorViewIds(GetType().Namespace + "." + editorKind);
      if (domainClass == null || viewIds.Count == 0)
      {
        return new CommandResult(CommandReturnCodes.Cancel);
      }
      OpenEditor(viewManager.CreateEditorFrameGroup(), viewIds, coreObject, domainClass);
      return new CommandResult(CommandReturnCodes.Ok, coreObject);
    }

    /// <summary>
    /// Shows the editor's views in its frame group, each with the object's domain class, and runs
    /// the editor's background logic.
    /// </summary>
    private void OpenEditor(IEditorFrameGroup frameGroup, IList<string> viewIds, ICoreObject coreObject, Domain.DomainClass domainClass)
    {
      frameGroup.BeginInit();
      foreach (string viewId in viewIds)
      {
        frameGroup.Show(viewId, domainClass);
      }
      frameGroup.RegisterEditorBackgroundLogic(GetEditorBackgroundLogic(domainClass));
      frameGroup.EndInit();
      OnEditorCreated(frameGroup.GetFrames<IEditorFrame>().First(), coreObject);
    }

    public virtual object GetService(System.Type serviceType)
    {
      return serviceType.IsInstanceOfType(this) ? this : null;
    }

    #region ICommandTarget

    public virtual bool IsResponsible(ICommand command)
    {
      return command?.CommandID != null && command.CommandID.Contains("OpenEditor") && ServesObjectOf(command) && CanOpen(command);
    }

    /// <summary>
    /// False when the command's object belongs to another add-in: the service the technological
    /// service names for it is no type of this starter's assembly.
    /// </summary>
    private bool ServesObjectOf(ICommand command)
    {
      ICoreObject coreObject = Util.GetCoreObjectFromCmd(command);
      var technologicalService = WorkingContext?.DlcManager.Load("Siemens.Welrator.PlcLanguages.TechnologicalService.TechnologicalService", false) as ITechnologicalService;
      string serviceId = coreObject == null ? null : technologicalService?.GetServiceId(coreObject);
      return serviceId == null || GetType().Assembly.GetType(serviceId, false) != null;
    }

    /// <summary>Enables the command's button or menu item when the editor may open.</summary>
    public bool UpdateCommandUI(ICommand command, ICommandUIUpdate updateUi)
    {
      bool canOpen = CanOpen(command);
      if (updateUi != null)
      {
        updateUi.Enabled = canOpen;
      }
      return canOpen;
    }

    public CommandResult Execute(ICommand command)
    {
      CommandResult result = OnExecute(command);
      command.CommandResult = result;
      return result;
    }

    public TargetUndoBehavior GetUndoBehavior(ICommand command)
    {
      return default(TargetUndoBehavior);
    }

    public string CreateMacro(ICommand command)
    {
      return null;
    }

    public void GetDescription(ICommand command, out MultiLanguageString simpleDescription, out MultiLanguageString detailedDescription, out MultiLanguageString tooltipText)
    {
      simpleDescription = detailedDescription = tooltipText = null;
    }

    #endregion

    #region IDlc

    public bool Attach(IWorkingContext workingContext)
    {
      WorkingContext = workingContext;
      return true;
    }

    public void PostAttach()
    {
    }

    public void PreDetach()
    {
    }

    public void Detach()
    {
      WorkingContext = null;
    }

    public PreDetachResults CanUnload => PreDetachResults.CanUnload;

    public IDlc Clone(IWorkingContext workingContext)
    {
      return null;
    }

    public string ClassName => GetType().FullName;

    public IWorkingContext WorkingContext { get; private set; }

    #endregion

    /// <summary>The core object the command works on; null when it carries none.</summary>
    protected ICoreObject GetCoreObjectFromCmd(ICommand command)
    {
      return Util.GetCoreObjectFromCmd(command);
    }

    /// <summary>Called when the editor's frame was created for the object.</summary>
    protected virtual void OnEditorCreated(IEditorFrame editorFrame, ICoreObject coreObject)
    {
    }

    /// <summary>The logic that runs in the background while the editor of the domain class is open.</summary>
    protected virtual EditorBackgroundLogic GetEditorBackgroundLogic(Domain.DomainClass domainClass)
    {
      return new EditorBackgroundLogic(domainClass);
    }
  }
}
