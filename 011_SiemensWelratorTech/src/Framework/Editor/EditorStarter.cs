using Siemens.Automation.FrameApplication;
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.Tech.Framework.Editor
{
  /// <summary>
  /// Opens the editor of a technology object: the command target of the open-editor commands.
  /// It is responsible for a command whose object it can open, and opens the editor only when
  /// OnCanOpenEditor agrees.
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
    /// when the editor may not open.
    /// </summary>
    public virtual CommandResult OnExecute(ICommand command)
    {
      if (!OnCanOpenEditor(command))
      {
        return new CommandResult(CommandReturnCodes.Cancel);
      }
      return new CommandResult(CommandReturnCodes.Ok, Util.GetCoreObjectFromCmd(command));
    }

    public virtual object GetService(System.Type serviceType)
    {
      return serviceType.IsInstanceOfType(this) ? this : null;
    }

    #region ICommandTarget

    public bool IsResponsible(ICommand command)
    {
      return CanOpen(command);
    }

    public bool UpdateCommandUI(ICommand command, ICommandUIUpdate updateUi)
    {
      return CanOpen(command);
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

    /// <summary>The background logic kept alive with an open editor of the domain class.</summary>
    protected virtual EditorBackgroundLogic GetEditorBackgroundLogic(Domain.DomainClass domainClass)
    {
      return new EditorBackgroundLogic(domainClass);
    }

    /// <summary>Called once the editor of the object is created, to adjust its views.</summary>
    protected virtual void OnEditorCreated(IEditorFrame editorFrame, ICoreObject coreObject)
    {
    }
  }
}
