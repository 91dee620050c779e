using Siemens.Automation.Basics;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Base
{
  /// <summary>
  /// base of the DLCs of this assembly: keeps the working context it is attached to and hands
  /// attach and detach on to the overridable hooks
  /// </summary>
  public abstract class DlcBase : IDlc
  {
    /// <summary>
    /// the working context the DLC is attached to
    /// </summary>
    public IWorkingContext WorkingContext { get; private set; }

    /// <summary>
    /// the class name (DLC id) of the DLC
    /// </summary>
    public virtual string ClassName => GetType().FullName;

    /// <summary>
    /// whether the DLC may be unloaded now
    /// </summary>
    public virtual PreDetachResults CanUnload => PreDetachResults.CanUnload;

    /// <summary>
    /// attach the DLC to the working context
    /// </summary>
    public virtual bool Attach(IWorkingContext workingContext)
    {
      WorkingContext = workingContext;
      return true;
    }

    void IDlc.PostAttach()
    {
      PostAttach();
    }

    void IDlc.PreDetach()
    {
      PreDetach();
    }

    /// <summary>
    /// detach the DLC from the working context
    /// </summary>
    public virtual void Detach()
    {
      WorkingContext = null;
    }

    /// <summary>
    /// a DLC of this assembly is not cloned into another working context
    /// </summary>
    public virtual IDlc Clone(IWorkingContext workingContext)
    {
      return null;
    }

    /// <summary>
    /// called after the DLC is attached
    /// </summary>
    protected virtual void PostAttach()
    {
    }

    /// <summary>
    /// called before the DLC is detached
    /// </summary>
    protected virtual void PreDetach()
    {
    }
  }
}
