using System.Drawing;
using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.Tech.Framework.SPL
{
  /// <summary>
  /// Gives the icon a technology object shows in the project navigation; a subclass hands it
  /// over once with Init.
  /// </summary>
  public class PnvIconProvider : IDlc
  {
    private Icon m_Icon;

    protected void Init(Icon icon)
    {
      m_Icon = icon;
    }

    /// <summary>The icon of the object; the same for every object of the type.</summary>
    public virtual Icon GetIcon(ICoreObject coreObject)
    {
      return m_Icon;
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

    /// <summary>The icon shown for objects of the type; null until Init.</summary>
    public Icon Icon => m_Icon;
  }
}
