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

    /// <summary>
    /// The icon of the type in the project navigation; null until a subclass gives it.
    /// </summary>
    public System.Drawing.Icon Icon { get; private set; }

    /// <summary>
    /// Gives the icon of the type.
    /// </summary>
    protected void Init(System.Drawing.Icon icon)
    {
      Icon = icon;
    }
  }
}
