using System.Windows.Forms;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.FrameApplication.ViewManager;
using Siemens.Automation.UI.Controls;

namespace Siemens.Welrator.Tech.Framework.Editor
{
  /// <summary>
  /// A view of a technology-object editor: its control, bound while visible to the property
  /// container the payload brings.
  /// </summary>
  public abstract class TfpAbstractViewDlc<T> : AbstractViewDlc<T> where T : Control, new()
  {
    private IViewAdapter m_ViewAdapter;

    /// <summary>
    /// The properties the view is bound to.
    /// </summary>
    protected IPropertyContainer PropertyContainer { get; private set; }

    /// <summary>
    /// Whether the view's page is printed with the object.
    /// </summary>
    public virtual bool ViewPrintAllowed()
    {
      return false;
    }

    protected override T CreateViewControl()
    {
      return CreateViewControlTfpClient();
    }

    /// <summary>
    /// Creates the view's control.
    /// </summary>
    protected virtual T CreateViewControlTfpClient()
    {
      return new T();
    }

    public override void SetPayload(object payload)
    {
      Unbind();
      PropertyContainer = payload as IPropertyContainer ?? (payload as System.IServiceProvider)?.GetService(typeof(IPropertyContainer)) as IPropertyContainer;
      OnVisibleChanged();
    }

    protected override void OnVisibleChanged()
    {
      base.OnVisibleChanged();
      if (PropertyContainer != null && Control != null && m_ViewAdapter == null)
      {
        m_ViewAdapter = ViewAdapter.Create();
        m_ViewAdapter.CreateFacades(Control, PropertyContainer);
      }
    }

    public override void Close()
    {
      Unbind();
      base.Close();
    }

    private void Unbind()
    {
      m_ViewAdapter?.Dispose();
      m_ViewAdapter = null;
    }
  }
}
