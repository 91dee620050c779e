using Siemens.Automation.Basics;

namespace Siemens.Welrator.Tech.Framework.SPL
{
  /// <summary>
  /// Gives the project navigation the icons of a technology object's type; a subclass names them.
  /// </summary>
  public class PnvIconProvider : IDlc
  {
    public PnvIconProvider()
    {
    }

    /// <summary>
    /// Sets the icon the project navigation shows for the objects of the type.
    /// </summary>
    protected void Init(System.Drawing.Icon icon)
    {
      Icon = icon ?? throw new System.ArgumentNullException(nameof(icon));
    }

    /// <summary>
    /// The icon of the type; null until <see cref="Init"/> set it.
    /// </summary>
    public System.Drawing.Icon Icon { get; private set; }

    /// <summary>
    /// The icon shown for the object: the type's icon.
    /// </summary>
    public virtual System.Drawing.Icon GetIcon(Siemens.Automation.ObjectFrame.ICoreObject coreObject)
    {
      return Icon;
    }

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
