/*
 * Holds the core object, property container and online flag that a view receives as its payload,
 * and defines the base view that displays them. The base view creates its scrollable control once.
 * When that control's handle is created, the visibility logic runs. A visible control over a live
 * object is bound to the property container through a view adapter, and a hidden one is unbound. A
 * new payload rebinds the view only if it was already bound. Changes to the online flag between
 * two payloads trigger hook methods, and the Multiuser.IsMarked property of the core object drives
 * whether the control is enabled.
 */
using Siemens.Automation.FrameApplication;
using System;
using System.Linq;
using System.Windows.Forms;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.Basics.Extensions;
using Siemens.Automation.CommonServices;
using Siemens.Automation.FrameApplication.ViewManager;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.UI.Controls;
using Siemens.Welrator.Tech.Framework.Editor;
using Siemens.Welrator.Tech.TmBase.Spl;
using Siemens.Welrator.Tech.TmBase.Utilities;

namespace Siemens.Welrator.Tech.TmBase.Editor
{
    internal class ViewPayload : IViewPayload
    {
        private readonly ICoreObject m_CoreObject;
        private readonly IPropertyContainer m_PropertyContainer;
        private readonly bool m_IsOnline;

        public ViewPayload(ICoreObject coreObject, IPropertyContainer propertyContainer, bool isOnline)
        {
            m_CoreObject = coreObject;
            m_PropertyContainer = propertyContainer;
            m_IsOnline = isOnline;
        }

        #region IViewPayload

        public ICoreObject CoreObject
        {
            get
            {
                return m_CoreObject;
            }
        }

        public IPropertyContainer PropertyContainer
        {
            get
            {
                return m_PropertyContainer;
            }
        }

        public bool IsOnline
        {
            get
            {
                return m_IsOnline;
            }
        }

        #endregion IViewPayload

        #region IEquatable<IViewPayload>

        /// <summary>
        /// The two-argument Equals calls resolve to the static object.Equals, so two null members
        /// count as equal and the boxed online flags compare by value.
        /// </summary>
        public bool Equals(IViewPayload other)
        {
            if (other == null)
            {
                return false;
            }

            return Equals(CoreObject, other.CoreObject) && Equals(PropertyContainer, other.PropertyContainer) && Equals(IsOnline, other.IsOnline);
        }

        #endregion IEquatable<IViewPayload>
    }

    /// <summary>
    /// Derived views override Bind and Unbind and must call the base methods, because Bound depends
    /// on the view adapter those methods create and dispose.
    /// </summary>
    public abstract class TechAbstractViewDlc<T> : AbstractViewDlc<T>, IWorkingContextProvider where T : ScrollableControl, new ()
    {
        /// <summary>
        /// This is null until SetPayload receives an IViewPayload, and CleanUp sets it back to
        /// null. While it is null, CoreObject and PropertyContainer return null and IsOnline
        /// returns false.
        /// </summary>
        private IViewPayload m_Payload;
        private ILocalSelectionProvider m_LocalSelectionProvider;
        private IViewAdapter m_ViewAdapter;
        /// <summary>
        /// This is non-null only between BindIsMarkedProperty and UnbindIsMarkedProperty, and only
        /// when the core object exposes the property.
        /// </summary>
        private IPropertyAdapter m_IsMarkedPropertyAdapter;
        /// <summary>
        /// The field is cached so that repeated CreateViewControl calls return the same instance
        /// until CleanUp clears it.
        /// </summary>
        private T m_Control;

        protected IPropertyContainer OfflineProperties
        {
            get
            {
                return PropertyContainer;
            }
        }

        protected bool IsOnline
        {
            get
            {
                return m_Payload != null && m_Payload.IsOnline;
            }
        }

        /// <summary>
        /// The provider is created on first access, and its selection is built from whatever
        /// CoreObject is at that moment.
        /// </summary>
        private ILocalSelectionProvider LocalSelectionProvider
        {
            get
            {
                if (m_LocalSelectionProvider == null)
                {
                    m_LocalSelectionProvider = new LocalSelectionProvider();
                    m_LocalSelectionProvider.SetSelection(CoreObject, CoreObject, new object[] { new TechnologySelectionObject(CoreObject, this) });
                }

                return m_LocalSelectionProvider;
            }
        }

        protected IViewAdapter ViewAdapter
        {
            get
            {
                return m_ViewAdapter;
            }
        }

        protected IPropertyContainer PropertyContainer
        {
            get
            {
                if (m_Payload == null)
                {
                    return null;
                }

                return m_Payload.PropertyContainer;
            }
        }

        protected ICoreObject CoreObject
        {
            get
            {
                if (m_Payload == null)
                {
                    return null;
                }

                return m_Payload.CoreObject;
            }
        }

        private bool VisibleInternal
        {
            get
            {
                return ViewFrame.Visible && Control != null;
            }
        }

        /// <summary>
        /// The line weight is reset only on group boxes that are direct children of the new
        /// control. The version switch applies only when the control implements IVersionSupport.
        /// </summary>
        protected override T CreateViewControl()
        {
            if (m_Control == null)
            {
                m_Control = new T
                {
                    AutoScroll = true
                };

                m_Control.Controls.OfType<Siemens.Automation.UI.Controls.GroupBox>().ForEach(box => box.LineWeight = 0);

                (m_Control as IVersionSupport)?.SwitchToVersion(CoreObject.GetMajorVersion());
            }

            // The handler is attached on every call, but it detaches itself the first time it
            // runs.
            m_Control.HandleCreated += ControlHandleCreated;
            return m_Control;
        }

        public override void PreDetach()
        {
            CleanUp();
            base.PreDetach();
        }

        /// <summary>
        /// Three service types are answered here, and every other request goes to the base class.
        /// </summary>
        protected override object GetService(Type serviceType)
        {
            if (serviceType == typeof(ILocalSelectionProvider))
            {
                return LocalSelectionProvider;
            }
            else if (serviceType == typeof(IWorkingContextProvider))
            {
                return this;
            }
            else if (serviceType == typeof(ICoreObject))
            {
                return CoreObject;
            }
            else
            {
                return base.GetService(serviceType);
            }
        }

        /// <summary>
        /// Anything that is not an IViewPayload, including null, clears the view.
        /// </summary>
        public override void SetPayload(object payload)
        {
            var more = payload as IViewPayload;
            if (more != null)
            {
                SetNewPayload(more);
            }
            else
            {
                CleanUp();
            }
        }

        protected override void OnVisibleChanged()
        {
            base.OnVisibleChanged();

            // Deleting or deleted objects, hidden frames and a missing control all lead to Unbind,
            // so no facades stay attached to them.
            if (VisibleInternal && CoreObject != null && !CoreObject.IsDeleting && !CoreObject.IsDeleted)
            {
                // hide so changing certain properties don't flicker before our eyes
                Control.Visible = false;
                Bind();
                Control.Visible = true;
            }
            else
            {
                Unbind();
            }
        }

        /// <summary>
        /// Because Bound is derived from the adapter, calling Bind twice or Unbind twice does
        /// nothing the second time.
        /// </summary>
        protected bool Bound
        {
            get { return m_ViewAdapter != null; }
        }

        protected virtual void Bind()
        {
            if (Bound)
            {
                return;
            }

            m_ViewAdapter = Siemens.Automation.UI.Controls.ViewAdapter.Create();
            m_ViewAdapter.CreateFacades(Control, PropertyContainer);
            BindIsMarkedProperty();
        }

        protected virtual void Unbind()
        {
            if (!Bound)
            {
                return;
            }

            // The IsMarked subscription is removed before the adapter is disposed.
            UnbindIsMarkedProperty();

            m_ViewAdapter.Dispose();
            m_ViewAdapter = null;
        }

        /// <summary>
        /// These hooks run only from SetNewPayload, and only when both the old and the new payload
        /// are non-null and their online flags differ.
        /// </summary>
        protected virtual void OnViewStateGoneOffline()
        {
        }

        protected virtual void OnViewStateGoneOnline()
        {
        }

        /// <summary>
        /// This binds a view that became visible before its control had a window handle.
        /// </summary>
        private void ControlHandleCreated(object sender, EventArgs e)
        {
            ((Control)sender).HandleCreated -= ControlHandleCreated;
            OnVisibleChanged();
        }

        private void SetNewPayload(IViewPayload newPayload)
        {
            // An equal payload does nothing. Equals(null) returns false, so the first payload
            // always gets past this check.
            if (newPayload.Equals(m_Payload))
            {
                return;
            }

            // For example, a bound offline payload replaced by an online one is unbound, stored,
            // rebound and then reported through OnViewStateGoneOnline. An unbound view stores the
            // new payload and stays unbound until OnVisibleChanged binds it.
            var oldBound = Bound;
            var oldPayload = m_Payload;

            if (m_Payload != null && oldBound)
            {
                Unbind();
            }

            m_Payload = newPayload;

            if (oldBound)
            {
                Bind();
            }

            if (oldPayload != null && oldPayload.IsOnline != newPayload.IsOnline)
            {
                if (m_Payload.IsOnline)
                {
                    OnViewStateGoneOnline();
                }
                else
                {
                    OnViewStateGoneOffline();
                }
            }
        }

        private void BindIsMarkedProperty()
        {
            // If the core object has no adapter for this property, the enabled state is never
            // tracked.
            m_IsMarkedPropertyAdapter = m_Payload.CoreObject.GetPropertyAdapter("Multiuser.IsMarked");
            if (m_IsMarkedPropertyAdapter != null)
            {
                m_IsMarkedPropertyAdapter.PropertyChanged += IsMarkedPropertyChanged;
                // The handler is called immediately with null arguments so the control reflects
                // the current marked value before any change arrives.
                IsMarkedPropertyChanged(null, null);
            }
        }

        private void UnbindIsMarkedProperty()
        {
            if (m_IsMarkedPropertyAdapter != null)
            {
                m_IsMarkedPropertyAdapter.PropertyChanged -= IsMarkedPropertyChanged;
                m_IsMarkedPropertyAdapter = null;
            }
        }

        private void IsMarkedPropertyChanged(object sender, PropertyAdapterUpdateEventArgs args)
        {
            // The property value is cast to bool and copied straight into the control's enabled
            // state.
            Control.Enabled = (bool)m_IsMarkedPropertyAdapter.PropertyValue;
        }

        private void CleanUp()
        {
            if (m_Control != null)
            {
                // The handler is detached here so a control that is later created or recreated
                // cannot trigger binding on a view that has been cleaned up.
                m_Control.HandleCreated -= ControlHandleCreated;
                m_Control = null;
            }

            Unbind();

            m_Payload = null;
        }
    }
}
