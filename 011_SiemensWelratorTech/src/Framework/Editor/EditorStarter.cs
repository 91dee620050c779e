using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Tech.Framework.Domain;

namespace Siemens.Welrator.Tech.Framework.Editor
{
  /// <summary>
  /// Opens the editors (configuration, commissioning, compare) of a technology object: answers the
  /// editor-open commands on the object the command carries, when <see cref="CanOpen"/> allows it.
  /// </summary>
  public class EditorStarter : IDlc, ICommandTarget
  {
    /// <summary>
    /// The technology object the command is about: its first command object.
    /// </summary>
    protected ICoreObject GetCoreObjectFromCmd(ICommand command)
    {
      return command?.CommandObjects?.OfType<ICoreObject>().FirstOrDefault();
    }

    /// <summary>
    /// True when the editor may open: the command names a technology object.
    /// </summary>
    protected virtual bool CanOpen(ICommand command)
    {
      return GetCoreObjectFromCmd(command) != null && OnCanOpenEditor(command);
    }

    /// <summary>
    /// A further check of a subclass; true by default.
    /// </summary>
    protected virtual bool OnCanOpenEditor(ICommand command)
    {
      return true;
    }

    /// <summary>
    /// Opens the editor; the result carries the object it is opened on.
    /// </summary>
    public virtual CommandResult OnExecute(ICommand command)
    {
      var coreObject = GetCoreObjectFromCmd(command);
      OnEditorCreated(null, coreObject);
      return new CommandResult(CommandReturnCodes.Ok, coreObject);
    }

    /// <summary>
    /// Called when the editor's frame was created for the object.
    /// </summary>
    protected virtual void OnEditorCreated(IEditorFrame editorFrame, ICoreObject coreObject)
    {
    }

    /// <summary>
    /// The logic that runs in the background while the editor of the domain class is open.
    /// </summary>
    protected virtual EditorBackgroundLogic GetEditorBackgroundLogic(DomainClass domainClass)
    {
      return new EditorBackgroundLogic(domainClass);
    }

    #region ICommandTarget

    public virtual bool IsResponsible(ICommand command)
    {
      return command != null && command.CommandID != null && (command.CommandID.StartsWith("Tech.Editor.") || IsOwnOpenCommand(command.CommandID));
    }

    /// <summary>
    /// The open commands a starter is named by: "editor.OpenEditor..." where the editor is the last
    /// part of the starter's namespace (e.g. MB_RED_CLIENT.OpenEditorFromPNV.Configuration).
    /// </summary>
    protected bool IsOwnOpenCommand(string commandId)
    {
      string ns = GetType().Namespace ?? string.Empty;
      string editor = ns.Substring(ns.LastIndexOf('.') + 1);
      return commandId.StartsWith(editor + ".OpenEditor", System.StringComparison.Ordinal);
    }

    public bool UpdateCommandUI(ICommand command, ICommandUIUpdate updateUi)
    {
      if (updateUi != null)
      {
        updateUi.Enabled = CanOpen(command);
      }
      return true;
    }

    public CommandResult Execute(ICommand command)
    {
      return CanOpen(command) ? OnExecute(command) : new CommandResult(CommandReturnCodes.Cancel);
    }

    public TargetUndoBehavior GetUndoBehavior(ICommand command)
    {
      return TargetUndoBehavior.None;
    }

    public string CreateMacro(ICommand command)
    {
      return null;
    }

    public void GetDescription(ICommand command, out MultiLanguageString simpleDescription, out MultiLanguageString detailedDescription, out MultiLanguageString tooltipText)
    {
      simpleDescription = detailedDescription = tooltipText = new MultiLanguageString(command?.CommandID ?? string.Empty);
    }

    #endregion

    #region IDlc

    public bool Attach(IWorkingContext workingContext)
    {
      WorkingContext = workingContext;
      return true;
    }

    public void PostAttach() { }

    public void PreDetach() { }

    public void Detach() { }

    public PreDetachResults CanUnload => PreDetachResults.CanUnload;

    public IDlc Clone(IWorkingContext workingContext) => null;

    public string ClassName => GetType().FullName;

    public IWorkingContext WorkingContext { get; private set; }

    #endregion
  }
}
