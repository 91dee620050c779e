/*
 * Wraps another property adapter so that its value can be read but never written. Reads of the
 * value, type converter, editor, visibility, enable state, owner and type all go to the wrapped
 * adapter, while ReadOnly is always true and both write paths throw InvalidOperationException.
 * Change notifications from the wrapped adapter are relayed to this wrapper's own subscribers,
 * with this wrapper as the sender. One handler is attached to the wrapped adapter when the first
 * subscriber arrives and detached when the last one leaves.
 */
using System;
using Siemens.Automation.Basics.DataBinding;

namespace Siemens.Welrator.Tech.TmBase.DataBinding
{
    internal class ReadOnlyPropertyAdapter : IPropertyAdapter, IServiceProvider
    {
        private readonly IPropertyAdapter m_NativeAdapter;
        public ReadOnlyPropertyAdapter(IPropertyAdapter nativeAdapter)
        {
            m_NativeAdapter = nativeAdapter;
        }

        #region IServiceProvider Members

        public object GetService(Type serviceType)
        {
            // The wrapped adapter must also implement IServiceProvider; otherwise this cast throws
            // InvalidCastException.
            return ((IServiceProvider)m_NativeAdapter).GetService(serviceType);
        }

        #endregion

        #region IPropertyAdapter Members

        public void SetValueWithoutCommand(object value)
        {
            throw new InvalidOperationException("Set value to ReadOnly property is not allowed!");
        }

        public object PropertyValue
        {
            get
            {
                return m_NativeAdapter.PropertyValue;
            }
            set
            {
                // The setter goes through SetValueWithoutCommand, so assigning PropertyValue
                // throws as well.
                SetValueWithoutCommand(value);
            }
        }

        public System.ComponentModel.TypeConverter TypeConverter
        {
            get
            {
                return m_NativeAdapter.TypeConverter;
            }
        }

        public object TypeEditor
        {
            get
            {
                return m_NativeAdapter.TypeEditor;
            }
        }

        public bool ReadOnly
        {
            get
            {
                return true;
            }
        }

        public bool Browsable
        {
            get
            {
                return m_NativeAdapter.Browsable;
            }
        }

        public bool Enable
        {
            get
            {
                return m_NativeAdapter.Enable;
            }
        }

        public string PropertyName
        {
            get
            {
                // A suffix is appended to the wrapped name, so a wrapped "Speed" is reported as
                // "Speed?ReadOnly".
                return m_NativeAdapter.PropertyName + "?ReadOnly";
            }
        }

        public object PropertyOwner
        {
            get
            {
                return m_NativeAdapter.PropertyOwner;
            }
        }

        public Type PropertyType
        {
            get
            {
                return m_NativeAdapter.PropertyType;
            }
        }

        public event EventHandler<PropertyAdapterUpdateEventArgs> PropertyChanged
        {
            add
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                // Only the first subscriber hooks the wrapped adapter, so it holds one relay
                // handler however many subscribers there are. Each later subscriber is called once
                // at once with (true, true) before it is added; the first subscriber gets no such
                // call.
                if (m_PropertyChangedInternal == null)
                {
                    m_NativeAdapter.PropertyChanged += RootPropertyAdapterPropertyChanged;
                }
                else
                {
                    value(this, new PropertyAdapterUpdateEventArgs(true, true));
                }
                m_PropertyChangedInternal += value;
            }

            remove
            {
                m_PropertyChangedInternal -= value;

                // When removal leaves no subscribers, the relay handler is unhooked, so the
                // wrapped adapter no longer calls into this wrapper.
                if (m_PropertyChangedInternal == null)
                {
                    m_NativeAdapter.PropertyChanged -= RootPropertyAdapterPropertyChanged;
                }
            }
        }

        private void RootPropertyAdapterPropertyChanged(object sender, PropertyAdapterUpdateEventArgs e)
        {
            FirePropertyChanged(e);
        }

        private EventHandler<PropertyAdapterUpdateEventArgs> m_PropertyChangedInternal;

        private void FirePropertyChanged(PropertyAdapterUpdateEventArgs e)
        {
            // All updates from the wrapped adapter are passed on, including pure value updates.
            if (m_PropertyChangedInternal != null)
            {
                // Subscribers receive this wrapper as sender, not the wrapped adapter, but the
                // original event arguments are passed unchanged.
                m_PropertyChangedInternal(this, e);
            }
        }

        #endregion
    }
}
