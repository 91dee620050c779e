/*
 * Groups the property adapters of a tree-view grid row, a node-name adapter and a node-status
 * adapter on the same row and node, and relays property-change notices. As an observer it forwards
 * each adapter it receives to every subscriber in subscription order. Subscribe adds the observer,
 * at once sends it the adapter found under "NodeId", and returns a handle whose disposal removes
 * it.
 */
#region Additional namespace using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.OpcUa.BusinessLogic.Grid.DataBinding;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.TreeView;
using Siemens.Welrator.OpcUa.BusinessLogic.Wrapper;

#endregion Additional namespace using directives

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.DataBinding.TreeView
{
    /// <summary>
    /// Aggregation for the TreeView Grid Properties
    /// </summary>
    #region Implemented Interfaces
    internal class OpcUaTreeViewPropertyContainer : PropertyContainerMerger, IObservable<IPropertyAdapter>, IObserver<IPropertyAdapter>
    {
        /// <summary>
        /// Subscribers in subscription order; duplicates are allowed, and an observer subscribed
        /// twice receives each notice twice.
        /// </summary>
        private readonly List<IObserver<IPropertyAdapter>> m_Observers = new List<IObserver<IPropertyAdapter>>();

        #region Constructors and Destructors
        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="row">Browsable data type of the row </param>
        /// <param name="node">Data node</param>
        public OpcUaTreeViewPropertyContainer(IBrowsable row, IDataNode node) :
            base(new List<IPropertyAdapter>())
        {
            // The merger base starts from the empty list passed to it, so these two adapters make
            // up the whole container, in this order.
            Add(new TreeNodeNameAdapter(row, node));
            Add(new TreeNodeStatusAdapter(row, node));
        }

        #endregion
        #region Public Functions
        /// <summary>
        /// Determines whether a given key is included in this properrty container
        /// </summary>
        /// <param name="key"></param>
        /// <returns>True if the key is found, false otherwise</returns>
        public bool ContainsKey(string key)
        {
            // A null result from the IPropertyContainer indexer means the key is absent.
            return ((IPropertyContainer)this)[key] != null;
        }

        /// <summary>
        /// Sets an attribute in this property container
        /// </summary>
        /// <param name="attributeId"></param>
        /// <param name="value"></param>
        public void SetAttribute(string attributeId, object value)
        {
            // Precondition: attributeId must name an adapter in this container, since the result
            // is used without a null check.
            var propertyAdapter = ((IPropertyContainer)this)[attributeId];
            // A value already of the property type is stored directly; anything else, for example
            // the string "5" for an int property, goes through the adapter's converter with the
            // current UI culture, and null, never an instance, does too.
            if (propertyAdapter.PropertyType.IsInstanceOfType(value))
            {
                propertyAdapter.PropertyValue = value;
            }
            else
            {
                var tdc = new PETypeDescriptorContext(this, propertyAdapter);
                var culture = Thread.CurrentThread.CurrentUICulture;
                var tc = propertyAdapter.TypeConverter;
                propertyAdapter.PropertyValue = tc.ConvertFrom(tdc, culture, value);
            }
        }

        #endregion
        #region Implementation of IObserver<IPropertyAdapter>
        /// <summary>
        /// The new observer gets the "NodeId" adapter at once, before any change notice.
        /// </summary>
        public IDisposable Subscribe(IObserver<IPropertyAdapter> observer)
        {
            m_Observers.Add(observer);
            observer.OnNext(this["NodeId"]);
            return new DisposeWrapper(() => { m_Observers.Remove(observer); });
        }

        /// <summary>
        /// Forwards each notice synchronously to every current subscriber, in subscription order.
        /// </summary>
        public void OnNext(IPropertyAdapter value)
        {
            foreach (var observer in m_Observers)
            {
                observer.OnNext(value);
            }
        }

        /// <summary>
        /// Errors and completion from the observed source are ignored and not passed on to
        /// subscribers.
        /// </summary>
        public void OnError(Exception error)
        {}

        public void OnCompleted()
        {}

        #endregion Implementation of IObserver<IPropertyAdapter>
    }
    #endregion Implemented Interfaces
} //end of namespace
