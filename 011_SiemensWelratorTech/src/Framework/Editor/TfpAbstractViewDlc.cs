using System.Windows.Forms;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.FrameApplication.ViewManager;
using Siemens.Automation.UI.Controls;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.BusinessLogic;
using Siemens.Welrator.Tech.Framework.Domain;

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
      m_Payload = payload;
      PropertyContainer = payload as IPropertyContainer ?? (payload as System.IServiceProvider)?.GetService(typeof(IPropertyContainer)) as IPropertyContainer;
      SetViewContext();
      var domainClass = DomainClass;
      var hook = domainClass?.GetService(typeof(ITfpViewHook)) as ITfpViewHook ?? domainClass as ITfpViewHook;
      hook?.OnViewCreate(this);
      OnVisibleChanged();
    }

    private object m_Payload;

    /// <summary>
    /// Sets up what the view works on once its payload is known; subclasses extend it (the PID
    /// commissioning views let their domain class load afterwards).
    /// </summary>
    public virtual void SetViewContext()
    {
    }

    /// <summary>
    /// Whether the base class hosts the view's control inside a group box; false by default.
    /// </summary>
    public virtual bool WrapGroupBox()
    {
      return false;
    }

    /// <summary>
    /// Whether the view may be closed now; true unless a subclass objects.
    /// </summary>
    public virtual bool CanClose()
    {
      return true;
    }

    /// <summary>
    /// Whether the object of the view may go offline now; true unless a subclass objects.
    /// </summary>
    protected virtual bool OnCanGoOffline(ICoreObject coreObject)
    {
      return true;
    }

    /// <summary>
    /// True while the view's control is shown.
    /// </summary>
    protected bool Visible
    {
      get { return Control != null && Control.Visible; }
    }

    /// <summary>
    /// The business logic object of the view's technology object, from the payload.
    /// </summary>
    protected IBusinessLogicObject BusinessLogicObject
    {
      get { return GetService(typeof(IBusinessLogicObject)) as IBusinessLogicObject; }
    }

    /// <summary>
    /// The domain class of the view's technology object; null when the business logic is none.
    /// </summary>
    protected DomainClass DomainClass
    {
      get { return BusinessLogicObject as DomainClass ?? GetService(typeof(DomainClass)) as DomainClass; }
    }

    /// <summary>
    /// Serves the payload itself, what the payload serves, and the property container.
    /// </summary>
    protected override object GetService(System.Type serviceType)
    {
      if (serviceType == null)
      {
        return null;
      }
      if (serviceType.IsInstanceOfType(m_Payload))
      {
        return m_Payload;
      }
      if (serviceType == typeof(IPropertyContainer) && PropertyContainer != null)
      {
        return PropertyContainer;
      }
      var fromPayload = (m_Payload as System.IServiceProvider)?.GetService(serviceType);
      if (fromPayload != null)
      {
        return fromPayload;
      }
      if (serviceType == typeof(IBusinessLogicObject) || typeof(DomainClass).IsAssignableFrom(serviceType))
      {
        var coreObject = GetService(typeof(ICoreObject)) as ICoreObject;
        var businessLogic = (coreObject as System.IServiceProvider)?.GetService(typeof(IBusinessLogicObject));
        if (serviceType.IsInstanceOfType(businessLogic))
        {
          return businessLogic;
        }
      }
      return base.GetService(serviceType);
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
