// Part of the stand-in for the host framework.
using System;
using System.Windows.Forms;
using Siemens.Automation.Basics;
using Siemens.Automation.FrameApplication.WindowManager;

namespace Siemens.Automation.FrameApplication.ViewManager
{
    /// <summary>
    /// A view: a DLC whose control the frame shows. The frame attaches it, hands it the domain logic
    /// and the payload, and asks for its control once.
    /// </summary>
    public abstract class AbstractViewDlc<T> : IDlc, IView, IServiceProvider where T : Control
    {
        private T m_ViewControl;

        public IWorkingContext WorkingContext { get; private set; }

        /// <summary>The view's domain logic, set by the frame before the control is created.</summary>
        public IServiceProvider ViewDomainLogic { get; set; }

        /// <summary>The frame that shows the view.</summary>
        public IViewFrame ViewFrame { get; set; }

        /// <summary>The view's control, created on first use.</summary>
        public T ViewControl => m_ViewControl ?? (m_ViewControl = CreateViewControl());

        /// <summary>The view's control, as the frame sees it.</summary>
        public Control Control => ViewControl;

        public virtual string ClassName => GetType().FullName;

        public virtual PreDetachResults CanUnload => PreDetachResults.CanUnload;

        protected abstract T CreateViewControl();

        public virtual bool Attach(IWorkingContext workingContext)
        {
            WorkingContext = workingContext;
            return true;
        }

        public virtual void PostAttach()
        {
        }

        public virtual void PreDetach()
        {
        }

        public virtual void Detach()
        {
            m_ViewControl?.Dispose();
            m_ViewControl = null;
            WorkingContext = null;
        }

        public virtual IDlc Clone(IWorkingContext workingContext)
        {
            return null;
        }

        public virtual void SetPayload(object payload)
        {
        }

        public virtual bool CanClose()
        {
            return true;
        }

        /// <summary>The view, its working context and control; everything else from the domain logic.</summary>
        protected virtual object GetService(Type serviceType)
        {
            if (serviceType.IsInstanceOfType(this))
            {
                return this;
            }
            if (serviceType == typeof(IWorkingContext))
            {
                return WorkingContext;
            }
            if (serviceType == typeof(Control))
            {
                return ViewControl;
            }
            return ViewDomainLogic?.GetService(serviceType);
        }

        object IServiceProvider.GetService(Type serviceType)
        {
            return GetService(serviceType);
        }

        protected virtual void OnRestoreSessionState(object session, SessionReason sessionReason)
        {
        }

        protected virtual object OnGetSessionState(SessionReason sessionReason)
        {
            return null;
        }
    }
}
