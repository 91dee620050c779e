using Siemens.Automation.Basics;

namespace Siemens.Welrator.Tech.Framework.SPL
{
  /// <summary>
  /// Base of the compilers of a technology object's block: names the feedback source and the
  /// message ids under which compile errors and warnings are reported.
  /// </summary>
  public abstract class AbstractIECPLBlockCompiler : IDlc
  {
    /// <summary>The feedback source compile messages are logged under.</summary>
    protected abstract string FeedbackServiceId { get; }

    protected abstract string ErrorMessageId { get; }

    protected abstract string WarningMessageId { get; }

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
  }
}
