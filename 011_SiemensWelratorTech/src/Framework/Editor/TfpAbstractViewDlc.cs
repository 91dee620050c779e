using System;
using System.Windows.Forms;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Tech.Framework.Domain;

namespace Siemens.Welrator.Tech.Framework.Editor
{
  /// <summary>
  /// An editor view of a technology object: creates its control of type T, binds the control's
  /// tagged children to the properties of the domain class, and follows the frame's visibility.
  /// </summary>
  public abstract class TfpAbstractViewDlc<T> : IDlc, ITfpViewDlc, Siemens.Automation.FrameApplication.IView where T : Control, new()
  {
    private T m_ViewControl;
    private Control m_Shown;
    private TfpControlBinder m_Binder;

    /// <summary>The parameter model the view shows.</summary>
    public DomainClass DomainClass { get; private set; }

    public TfpViewFrame ViewFrame { get; } = new TfpViewFrame();

    /// <summary>The view's control once created.</summary>
    public T ViewControl => m_ViewControl;

    /// <summary>Sets the parameter model before the control is created.</summary>
    public void SetDomainClass(DomainClass domainClass)
    {
      DomainClass = domainClass;
    }

    /// <summary>
    /// Creates the control (wrapped in a group box when the view asks for it) and makes the view
    /// visible.
    /// </summary>
    public Control CreateViewControl()
    {
      if (m_Shown != null)
      {
        return m_Shown;
      }
      m_ViewControl = CreateViewControlTfpClient();
      m_Shown = m_ViewControl;
      if (WrapGroupBox())
      {
        var groupBox = new GroupBox { Text = GetType().Name, Dock = DockStyle.Fill };
        m_ViewControl.Dock = DockStyle.Fill;
        groupBox.Controls.Add(m_ViewControl);
        m_Shown = groupBox;
      }
      SetVisible(true);
      return m_Shown;
    }

    /// <summary>Shows or hides the view's frame.</summary>
    public void SetVisible(bool visible)
    {
      if (ViewFrame.Visible == visible)
      {
        return;
      }
      ViewFrame.Visible = visible;
      OnVisibleChanged();
    }

    /// <summary>Creates the control and binds it to the domain class.</summary>
    protected virtual T CreateViewControlTfpClient()
    {
      var control = new T();
      if (DomainClass != null)
      {
        m_Binder = new TfpControlBinder(DomainClass);
        m_Binder.Bind(control);
      }
      return control;
    }

    protected virtual void OnVisibleChanged()
    {
    }

    /// <summary>Whether the view is printed with the object; no unless the view allows it.</summary>
    public virtual bool ViewPrintAllowed()
    {
      return false;
    }

    /// <summary>Whether the view's control is shown in a group box.</summary>
    public virtual bool WrapGroupBox()
    {
      return false;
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
      m_Binder?.Unbind();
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

    /// <summary>The published properties of the domain class the view binds to, each its own adapter.</summary>
    public IPropertyContainer PropertyContainer => DomainClass?.PublicProperties;

    /// <summary>Hands the view what it shows: a domain class sets the parameter model.</summary>
    public virtual void SetPayload(object payload)
    {
      if (payload is DomainClass domainClass)
      {
        SetDomainClass(domainClass);
      }
    }

    /// <summary>Closes the view: hides it and releases the bindings of its control.</summary>
    public virtual void Close()
    {
      SetVisible(false);
      m_Binder?.Unbind();
    }

    /// <summary>The services of the view: its domain class, the domain class's services, and the view itself.</summary>
    public virtual object GetService(Type serviceType)
    {
      if (serviceType.IsInstanceOfType(this))
      {
        return this;
      }
      if (DomainClass != null && serviceType.IsInstanceOfType(DomainClass))
      {
        return DomainClass;
      }
      if (serviceType == typeof(ICoreObject))
      {
        return (DomainClass as Siemens.Automation.ObjectFrame.BusinessLogic.IBusinessLogicObject)?.CoreObject;
      }
      return DomainClass?.GetService(serviceType);
    }

    /// <summary>The domain class as the host's business logic object.</summary>
    public object BusinessLogicObject => DomainClass;

    /// <summary>Whether the view's frame is visible.</summary>
    public bool Visible => ViewFrame.Visible;

    /// <summary>Called when the view is given its object and domain class.</summary>
    public virtual void SetViewContext()
    {
    }

    /// <summary>Whether the view may close now.</summary>
    public virtual bool CanClose()
    {
      return true;
    }

    /// <summary>Whether the object may go offline while the view is open.</summary>
    protected virtual bool OnCanGoOffline(ICoreObject coreObject)
    {
      return true;
    }

    /// <summary>Called before the view's visibility changes.</summary>
    protected virtual void OnVisibleChanging()
    {
    }

    #region IView

    private Siemens.Automation.FrameApplication.IViewFrame m_HostViewFrame;

    /// <summary>The host's frame the view is shown in; null until the host shows it.</summary>
    Siemens.Automation.FrameApplication.IViewFrame Siemens.Automation.FrameApplication.IView.ViewFrame => m_HostViewFrame;

    /// <summary>The control the host shows: created (and bound) on first use.</summary>
    Control Siemens.Automation.FrameApplication.IView.Control => CreateViewControl();

    /// <summary>Shows the view in the host's frame: its control is made before it becomes visible.</summary>
    void Siemens.Automation.FrameApplication.IView.ShowIn(Siemens.Automation.FrameApplication.IViewFrame viewFrame)
    {
      m_HostViewFrame = viewFrame;
      CreateViewControl();
      SetVisible(true);
    }

    TService Siemens.Automation.FrameApplication.IView.AccessService<TService>()
    {
      return GetService(typeof(TService)) as TService;
    }

    #endregion

    /// <summary>The domain class's properties by name; a property is its own adapter.</summary>
    private class ViewPropertyContainer : IPropertyContainer
    {
      private readonly DomainClass m_DomainClass;

      public ViewPropertyContainer(DomainClass domainClass)
      {
        m_DomainClass = domainClass;
      }

      public event EventHandler ObjectChanged
      {
        add { }
        remove { }
      }

      public System.Collections.Generic.IList<string> Properties => m_DomainClass.PublicPropertyNames;

      public IPropertyAdapter this[string name] => m_DomainClass.GetPublicProperty(name) as IPropertyAdapter;
    }
  }
}
