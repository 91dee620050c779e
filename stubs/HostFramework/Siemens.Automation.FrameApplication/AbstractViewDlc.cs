// Part of the stand-in for the host framework.
using System.Windows.Forms;
using System;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.FrameApplication.WindowManager;
using Siemens.Automation.UI.Controls;

namespace Siemens.Automation.FrameApplication
{
    public abstract class AbstractViewDlc<T> : IDlc, IServiceProvider, IView where T : Control
    {
        protected virtual void OnViewFrameChanged(IViewFrame currentViewFrame, IViewFrame previousViewFrame) { }

        protected virtual object GetService(Type serviceType)
        {
            return serviceType.IsInstanceOfType(this) ? this : null;
        }

        object IServiceProvider.GetService(Type serviceType) => GetService(serviceType);
        protected virtual void OnRestoreSessionState(object sessionState, SessionReason sessionReason) { }

        protected virtual object OnGetSessionState(SessionReason sessionReason)
        {
            return null;
        }

        protected virtual IToolTipNotifications<ToolTipInfoEventArgs> CreateToolTipNotification(T viewControl)
        {
            return new ToolTipNotifications();
        }

        protected abstract T CreateViewControl();
        protected virtual void Dispose(bool disposing) { }

        private T m_Control;

        private IViewFrame m_ViewFrame;

        private IToolTipNotifications<ToolTipInfoEventArgs> m_ToolTipNotifications;

        /// <summary>The view's control, created on first use.</summary>
        public T Control
        {
            get
            {
                if (m_Control == null)
                {
                    m_Control = CreateViewControl();
                    m_ToolTipNotifications = CreateToolTipNotification(m_Control);
                }
                return m_Control;
            }
        }

        System.Windows.Forms.Control IView.Control => Control;

        /// <summary>Shows the view in a frame: the frame is set and the view told that it became visible.</summary>
        public void ShowIn(IViewFrame viewFrame)
        {
            ViewFrame = viewFrame;
            OnVisibleChanged();
        }

        public IViewFrame ViewFrame
        {
            get { return m_ViewFrame; }
            set
            {
                IViewFrame previous = m_ViewFrame;
                m_ViewFrame = value;
                OnViewFrameChanged(value, previous);
            }
        }

        public virtual void SetPayload(object payload) { }

        /// <summary>Called by the host when the frame is shown or hidden.</summary>
        public void NotifyVisibleChanged() => OnVisibleChanged();

        protected virtual void OnVisibleChanged() { }

        public virtual void Close()
        {
            m_Control?.Dispose();
            m_Control = null;
        }

        public virtual bool Attach(IWorkingContext workingContext)
        {
            WorkingContext = workingContext;
            return true;
        }

        public virtual void PostAttach() { }

        public virtual void PreDetach() { }

        public virtual void Detach() { }

        public PreDetachResults CanUnload => PreDetachResults.CanUnload;

        public IDlc Clone(IWorkingContext workingContext) => null;

        public string ClassName => GetType().FullName;

        public IWorkingContext WorkingContext { get; private set; }

        private class ToolTipNotifications : IToolTipNotifications<ToolTipInfoEventArgs>
        {
            public event EventHandler<ToolTipInfoEventArgs> ToolTipInfoRequest;
        }

        public TService AccessService<TService>() where TService : class => GetService(typeof(TService)) as TService;

        /// <summary>The view's domain logic, set by the frame before the control is created.</summary>
        public IServiceProvider ViewDomainLogic { get; set; }

        /// <summary>The view's control, created on first use.</summary>
        public T ViewControl => Control;

        public virtual bool CanClose()
        {
            return true;
        }
    }
}
