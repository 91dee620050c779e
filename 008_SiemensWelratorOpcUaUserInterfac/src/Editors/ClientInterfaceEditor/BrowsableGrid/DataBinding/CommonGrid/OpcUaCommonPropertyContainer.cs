#region Additional namespace using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.OpcUa.BusinessLogic.CommonEditor;
using Siemens.Welrator.OpcUa.BusinessLogic.Grid.DataBinding;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.Wrapper;

#endregion Additional namespace using directives

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.DataBinding.CommonGrid
{
    /// <summary>
    /// Aggregation for the common data grid properties
    /// </summary>
    #region Implemented Interfaces
    internal class OpcUaCommonPropertyContainer : PropertyContainerMerger, IObservable<IPropertyAdapter>, IObserver<IPropertyAdapter>
    {
        /// <summary>
        /// Subscribers that receive property changes forwarded by OnNext.
        /// </summary>
        private readonly List<IObserver<IPropertyAdapter>> m_Observers = new List<IObserver<IPropertyAdapter>>();
        #region Constructors and Destructors
        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="row"></param>
        /// <param name="node"></param>
        public OpcUaCommonPropertyContainer(IBrowsable row, IDataNode node) :
            base(new List<IPropertyAdapter>())
        {
            // Adapters are added in this order; the key "NodeId" read in Subscribe is expected to
            // come from NodeIdAdapter.
            Add(new NodeIdAdapter(row, node));
            Add(new NodeClassAdapter(row, node));
            Add(new AccessLevelAdapter(row, node));
            Add(new TypeAdapter(row, node));
            Add(new DescriptionAdapter(row, node));
            Add(new ListNodeStatusAdapter(row, node));
            Add(new BrowseNameAdapter(row, node));
        }
        #endregion
        #region Public Functions
        /// <summary>
        /// Determines whether a given key is included in this property container
        /// </summary>
        /// <param name="key"></param>
        /// <returns>True if the key is found, false otherwise</returns>
        public bool ContainsKey(string key)
        {
            // True only when the indexer finds a non-null adapter for the key.
            return ((IPropertyContainer)this)[key] != null;
        }

        /// <summary>
        /// Sets an attribute in this property container
        /// </summary>
        /// <param name="attributeId"></param>
        /// <param name="value"></param>
        public void SetAttribute(string attributeId, object value)
        {
            // There is no null check, so an attribute id with no adapter throws on the next line.
            var propertyAdapter = ((IPropertyContainer)this)[attributeId];
            // A value already of the property type is stored as is; other values, such as text,
            // are converted first.
            if (propertyAdapter.PropertyType.IsInstanceOfType(value))
            {
                propertyAdapter.PropertyValue = value;
            }
            else
            {
                var tdc = new PETypeDescriptorContext(this, propertyAdapter);
                // The UI culture of the current thread controls how text values are parsed by the
                // converter.
                var culture = Thread.CurrentThread.CurrentUICulture;
                var tc = propertyAdapter.TypeConverter;
                propertyAdapter.PropertyValue = tc.ConvertFrom(tdc, culture, value);
            }
        }
        #endregion
        #region Implementation of IObserver<IPropertyAdapter>

        /// <summary>
        /// Subscribe method of the IObservable interface <see cref="IObservable{T}"/>.
        /// </summary>
        /// <param name="observer"></param>
        /// <returns></returns>
        public IDisposable Subscribe(IObserver<IPropertyAdapter> observer)
        {
            m_Observers.Add(observer);
            // A new subscriber is primed with the "NodeId" adapter so it can identify the row
            // before any later change arrives.
            observer.OnNext(this["NodeId"]);
            // Disposing the returned object removes only this observer.
            return new DisposeWrapper(() => { m_Observers.Remove(observer);});
        }

        /// <summary>
        /// Implementation of the IObserver interface <see cref="IObserver{T}"/>.
        /// Notifies the subscribed observers about a property change.
        /// </summary>
        /// <param name="value"></param>
        public void OnNext(IPropertyAdapter value)
        {
            // Subscribers must not subscribe or unsubscribe from within OnNext, because that
            // changes the list during enumeration.
            foreach (var observer in m_Observers)
            {
                observer.OnNext(value);
            }
        }

        /// <summary>
        /// Errors and completion are swallowed; subscribers are never told about them.
        /// </summary>
        public void OnError(Exception error)
        {}

        public void OnCompleted()
        {}

        #endregion Implementation of IObserver<IPropertyAdapter>

    }
    #endregion Implemented Interfaces
} //end of namespace
