/*
 * Merges seven property adapters for one row and its data node into a single property container,
 * and relays adapter notifications to subscribed observers. SetAttribute assigns a value directly
 * when its type already matches the property's type. Otherwise it converts the value with the
 * property's TypeConverter under the current UI culture. Subscribe immediately pushes the NodeId
 * adapter to the new observer and returns a handle whose disposal unsubscribes it.
 */
using System;
using System.Collections.Generic;
using Siemens.Automation.Basics.Browsing;

using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.OpcUa.BusinessLogic.CommonEditor;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;

using Siemens.Welrator.OpcUa.BusinessLogic.Grid.DataBinding;
using Siemens.Welrator.OpcUa.BusinessLogic.InputDialog;

using Siemens.Welrator.OpcUa.BusinessLogic.Wrapper;

namespace Siemens.Welrator.OpcUa.UserInterface.Dialogs.InputDialog.BrowsableGrid.DataBinding
{
    internal class InputDialogPropertyContainer : PropertyContainerMerger, IObservable<IPropertyAdapter>, IObserver<IPropertyAdapter>
    {
        /// <summary>
        /// Duplicates are allowed, so an observer subscribed twice receives each value twice.
        /// </summary>
        private readonly List<IObserver<IPropertyAdapter>> m_Observers = new List<IObserver<IPropertyAdapter>>();

        public InputDialogPropertyContainer(IBrowsable row, IDataNode node) : base(new List<IPropertyAdapter>())
        {
            Add(new NodeIdAdapter(row, node));
            Add(new NodeNameAdapter(row, node));
            Add(new AccessLevelAdapter(row, node));
            Add(new TypeAdapter(row, node));
            Add(new DescriptionAdapter(row, node));
            Add(new ListNodeStatusAdapter(row, node));
            Add(new BrowseNameAdapter(row, node));
        }

        /// <summary>
        /// Treats a null result from the indexer as "key absent".
        /// </summary>
        public bool ContainsKey(string key)
        {
            return this[key] != null;
        }

        public void SetAttribute(string attributeId, object value)
        {
            var property = this[attributeId];

            // A value already of the property's type is stored as is. A value of another type,
            // such as the string "5" for an int-typed property, goes through ConvertFrom below.
            if (property.PropertyType.IsInstanceOfType(value))
            {
                property.PropertyValue = value;
                return;
            }

            // The context passes this container and the target property to the converter.
            var context = new PETypeDescriptorContext(this, property);
            var culture = System.Threading.Thread.CurrentThread.CurrentUICulture;
            var converter = property.TypeConverter;

            property.PropertyValue = converter.ConvertFrom(context, culture, value);
        }

        public IDisposable Subscribe(IObserver<IPropertyAdapter> observer)
        {
            m_Observers.Add(observer);
            observer.OnNext(this["NodeId"]);
            // Disposing the handle removes one occurrence of this observer from the list.
            return new DisposeWrapper(() => { m_Observers.Remove(observer); });
        }

        public void OnNext(IPropertyAdapter value)
        {
            // Forwards the adapter to the observers in subscription order.
            foreach (var observer in m_Observers)
            {
                observer.OnNext(value);
            }
        }

        /// <summary>
        /// Errors and completion are neither handled nor forwarded to observers.
        /// </summary>
        public void OnError(Exception error)
        {
        }

        public void OnCompleted()
        {
        }
    }
}
