using System.Drawing;
using Siemens.Automation.Basics;

namespace Siemens.Welrator.Tech.Framework.SPL
{
  /// <summary>
  /// Gives the project navigation the icon of a technology object type; a type sets it with Init.
  /// </summary>
  public class PnvIconProvider : IDlc
  {
    /// <summary>The icon shown for objects of the type; null until Init.</summary>
    public Icon Icon { get; private set; }

    protected void Init(Icon icon)
    {
      Icon = icon;
    }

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
