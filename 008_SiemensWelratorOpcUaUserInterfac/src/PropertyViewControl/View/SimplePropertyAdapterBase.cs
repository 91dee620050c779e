/*
 * Implements IPropertyAdapter with explicit interface members that forward to internal properties,
 * while derived classes decide how the value is read and stored through GetPropertyValue and
 * SetPropertyValue. The protected m_PropertyValue field is the state shared with those subclasses.
 * A write through the interface is checked against ReadOnly, passed to SetPropertyValue, and then
 * announced through PropertyChanged. Changing Enable also raises PropertyChanged, but only when
 * the value differs. Subscribe keeps observers in a protected list that subclasses can reach.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Meta;
using Siemens.Welrator.OpcUa.BusinessLogic.Wrapper;
using Siemens.Welrator.PlcLanguages.ModelPL.DOL.DOLModel;

namespace Siemens.Welrator.OpcUa.UserInterface.PropertyViewControl.View
{
    internal abstract class SimplePropertyAdapterBase<T> : IPropertyAdapter, IServiceProvider, IObservable<IPropertyAdapter>
    {
        private readonly string m_PropertyName;
        private bool m_Enable = true;
        /// <summary>
        /// Holds default(T) until a subclass or SetPropertyValue assigns it.
        /// </summary>
        protected T m_PropertyValue;

        protected abstract void SetPropertyValue(object value);
        protected abstract object GetPropertyValue();

        /// <summary>
        /// Private, so callers can only attach handlers through the explicit
        /// IPropertyAdapter.PropertyChanged accessors below.
        /// </summary>
        private event EventHandler<PropertyAdapterUpdateEventArgs> PropertyChanged;
        protected readonly List<IObserver<IPropertyAdapter>> Observers = new List<IObserver<IPropertyAdapter>>();

        #region Public interface

        internal bool Browsable { get; set; } = true;
        /// <summary>
        /// Defaults to false; the PropertyValue setter throws while it is true.
        /// </summary>
        internal bool ReadOnly { get; set; }
        internal bool Enable
        {
            get
            {
                return m_Enable;
            }
            set
            {
                SetEnable(value);
            }
        }
        internal object PropertyOwner { get; set; }
        internal TypeConverter TypeConverter { get; set; }
        #endregion

        protected SimplePropertyAdapterBase(string propertyName)
        {
            m_PropertyName = propertyName;
        }

        #region Implementation of IPropertyAdapter

        bool IPropertyAdapter.Browsable
        {
            get { return this.Browsable; }
        }

        bool IPropertyAdapter.Enable
        {
            get { return this.Enable; }
        }

        event EventHandler<PropertyAdapterUpdateEventArgs> IPropertyAdapter.PropertyChanged
        {
            add { PropertyChanged += value; }
            remove { PropertyChanged -= value; }
        }

        string IPropertyAdapter.PropertyName
        {
            get { return m_PropertyName; }
        }

        object IPropertyAdapter.PropertyOwner
        {
            get { return this.PropertyOwner; }
        }

        Type IPropertyAdapter.PropertyType
        {
            get { return typeof(T); }
        }

        object IPropertyAdapter.PropertyValue
        {
            get
            {
                return GetPropertyValue();
            }
            set
            {
                // The check comes before SetPropertyValue, so a read-only adapter stores nothing
                // and raises no event.
                if (ReadOnly)
                    throw new InvalidOperationException("Unexpected PropertyValue_Set() on read-only property adapter.");
                SetPropertyValue(value);
                PropertyAdapterUpdateEventArgs args = new PropertyAdapterUpdateEventArgs
                {
                    PropertyChangedReason = PropertyChangedReason.PropertyValueChanged,
                };
                // Raised only after SetPropertyValue returns, so a handler that reads
                // PropertyValue sees the new value.
                OnPropertyChanged(args);
            }
        }

        bool IPropertyAdapter.ReadOnly
        {
            get { return this.ReadOnly; }
        }

        /// <summary>
        /// Goes through the interface setter, so the ReadOnly check and the change event apply here
        /// as well.
        /// </summary>
        void IPropertyAdapter.SetValueWithoutCommand(object value)
        {
            ((IPropertyAdapter)this).PropertyValue = value;
        }

        TypeConverter IPropertyAdapter.TypeConverter
        {
            get { return this.TypeConverter; }
        }

        object IPropertyAdapter.TypeEditor
        {
            get { return null; }
        }

        object IServiceProvider.GetService(Type serviceType)
        {
            return null;
        }

        #endregion

        #region helpers

        private void OnPropertyChanged(PropertyAdapterUpdateEventArgs args)
        {
            // Without the null check, a write with no attached handler would throw
            // NullReferenceException.
            if (PropertyChanged != null)
                PropertyChanged(this, args);
        }

        private void SetEnable(bool value)
        {
            // Equal values return early, so no event is raised. For example, setting Enable to
            // true on a new adapter, whose m_Enable starts as true, does nothing.
            if (m_Enable == value)
                return;

            m_Enable = value;
            PropertyAdapterUpdateEventArgs args = new PropertyAdapterUpdateEventArgs
            {
                UpdateControlState = true,
                PropertyChangedReason = PropertyChangedReason.EnableStateChanged,
            };
            OnPropertyChanged(args);
        }

        public IDisposable Subscribe(IObserver<IPropertyAdapter> observer)
        {
            // The same observer can be added more than once.
            Observers.Add(observer);
            // List.Remove deletes only the first matching entry, so each handle removes one
            // registration of the observer.
            return new DisposeWrapper(() => { Observers.Remove(observer); });
        }
        #endregion

    }
}
