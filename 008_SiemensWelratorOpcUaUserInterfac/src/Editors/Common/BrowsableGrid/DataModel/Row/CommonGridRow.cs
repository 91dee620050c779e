/*
 * An abstract grid row that wraps a data node and its parent browsable. It forwards its property
 * list, indexer, adapters and ObjectChanged event to a property container that the subclass
 * supplies and that is created on first use. A row counts as empty when every property value is
 * null or empty. Child expansion is refused when an ancestor row holds the same NodeId, so a node
 * that refers back to itself cannot unfold forever.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.CommonServices.ClipboardService;
using Siemens.Automation.FrameApplication.BrowsableGridSupport.ViewData;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.BusinessLogic;
using Siemens.Welrator.OpcUa.BusinessLogic.Grid;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.UserInterface.Services;

// ReSharper disable once CheckNamespace
namespace Siemens.Welrator.OpcUa.UserInterface.Editors.Common.BrowsableGrid.DataModel.Row
{
    abstract class CommonGridRow: IBrowsableRow,
        IBrowsableProvider, IBrowsableEvents, IDeleteHook, IPropertyContainer, IClipboardFormattable
    {
        protected readonly IDataNode m_Node;
        protected readonly IBrowsable m_Parent;
        /// <summary>
        /// Stays null until first read through PropertyContainer, which fills it from
        /// GetPropertyContainer.
        /// </summary>
        protected IPropertyContainer m_PropertyContainer;
        private readonly IClipboardRenderer m_ClipboardRenderer;

        #region Provider pattern of child classes
        protected abstract IBrowsableTypeInfo GetBrowsableTypeInfo();
        protected abstract IBrowsableCollection GetChildBrowsableCollection(IBrowsable parent);
        public abstract IPropertyContainer GetPropertyContainer();
        protected abstract IClipboardSource GetClipboardSource();
        protected abstract string GetResolverId();
        protected abstract string GetResolversType();
        protected abstract IDataNode GetParentsDataNode();
        #endregion

        public IDataNode DataNode => m_Node;

        public IBrowsable Parent => m_Parent;

        /// <summary>
        /// Starts with an empty handler so the event can be raised without a null check.
        /// </summary>
        public event BrowsableChangedEventHandler ObjectChangedEvent = delegate (object sender, BrowsableChangedEventArgs args)
        {
        };

        protected CommonGridRow(IDataNode node, IBrowsable parent, IClipboardRenderer clipboardRenderer)
        {
            m_Node = node;
            m_Parent = parent;
            m_ClipboardRenderer = clipboardRenderer;
            m_PropertyContainer = null;
        }

        bool IBrowsableRow.HasChildren => HasChildren(this);

        IBrowsableCollection IBrowsableRow.Children => GetChildren(this);

        public string GetBrowsableAttribute(string attributeName) => string.Empty;

        public void SetBrowsableAttribute(string attributeName, string value) { }

        /// <summary>
        /// Recomputed on every read from the current property values; assigned values are
        /// discarded.
        /// </summary>
        public bool IsEmptyRow { get => IsRowEmpty(); set { } }

        public IPropertyAdapter[] GetPropertyAdapters()
        {
            return PropertyContainer.Properties.Select(property => PropertyContainer[property]).ToArray();
        }

        public IPropertyAdapter GetPropertyAdapter(string name)
        {
            return PropertyContainer?[name];
        }
        /// <summary>
        /// CommonGridCollection.GetIndex writes this while it is zero or less, recording the row's
        /// insert position.
        /// </summary>
        public int idx
        {
            get;
            set;
        }

        public bool IsProxy => false;
        /// <summary>
        /// The value is cast to string, so a non-string value throws InvalidCastException; null
        /// passes through.
        /// </summary>
        public void SetAttribute(string attributeId, object value)
        {
            this.PropertyContainer[attributeId].PropertyValue = (string)value;
        }
        public bool IsExpanded { get; set; }

        public IBrowsingFilter Filter { get; set; }
        public IBrowsingSorter Sorter { get; set; }

        public IBrowsableCollection GetChildren(IBrowsable parent)
        {
            return GetChildBrowsableCollection(parent);
        }

        public IBrowsable GetParent(IBrowsable child)
        {
            return m_Parent;
        }

        public string GetRealPropertyName(IBrowsable browsable, string propertyName)
        {
            return propertyName;
        }

        /// <summary>
        /// The argument is ignored; the answer is always about this row.
        /// </summary>
        public virtual bool HasChildren(IBrowsable parent)
        {
            return HasChildrenImpl();
        }

        public event System.EventHandler<BrowsableTypeChangedEventArgs> TypeChangedEvent;

        event System.EventHandler<BrowsableTypeChangedEventArgs> IBrowsableEvents.TypeChangedEvent
        {
            add => TypeChangedEvent += value;
            remove => TypeChangedEvent -= value;
        }

        public void OnDelete(ICoreObject deletedObject, IDeleteContext deleteContext)
        {
            FireObjectDeletedGridEvent();
        }

        public IPropertyAdapter this[string name] => PropertyContainer[name];

        public IList<string> Properties => PropertyContainer.Properties;

        /// <summary>
        /// Subscribing forces the property container to be created if it does not exist yet.
        /// </summary>
        public event System.EventHandler ObjectChanged
        {
            add => PropertyContainer.ObjectChanged += value;
            remove => PropertyContainer.ObjectChanged -= value;
        }

        public void Render(System.Xml.XmlWriter objectDescription)
        {
            m_ClipboardRenderer.Render(objectDescription, DataNode);
        }

        public string ObjectResolver => GetResolverId();

        public string Type => GetResolversType();

        public bool IsDeleted => false;
        public bool IsLink => false;
        public bool SupportsMultiRelationQuery => false;


        public IBrowsableTypeInfo GetBrowsableType()
        {
            return GetBrowsableTypeInfo();
        }

        public IBrowsableCollection GetRelatedObjects(string[] relationNames, IBrowsingFilter filter, IBrowsingSorter sorter, string[] preloadAttributes, BrowsableCollectionBehavior collectionBehavior)
        {
            return GetChildBrowsableCollection(this);
        }

        /// <summary>
        /// The first check wins, so any interface the row implements returns the row itself.
        /// IClipboardSource comes from the subclass, IDataNode gives the wrapped node, and other
        /// types not matched by any branch give null.
        /// </summary>
        public virtual object GetService(System.Type serviceType)
        {
            object result = null;
            if (serviceType.IsInstanceOfType(this))
            {
                return this;
            }
            else if (serviceType == typeof(IPropertyContainer) || serviceType == typeof(IPropertyContainerMerger))
            {
                result = this.Properties;
            }
            else if (serviceType == typeof(IClipboardSource))
            {
                return GetClipboardSource();
            }
            else if (serviceType == typeof(IDataNode))
            {
                return this.m_Node;
            }
            else if(serviceType == typeof(IClipboardFormattable))
            {
                return this;
            }
            return result;
        }
        /// <summary>
        /// If GetPropertyContainer returns null, nothing is cached and the next access asks again.
        /// </summary>
        private IPropertyContainer CreatePropertyContainer()
        {
            if (m_PropertyContainer == null)
            {
                m_PropertyContainer = GetPropertyContainer();
            }
            return m_PropertyContainer;
        }
        private IPropertyContainer PropertyContainer => CreatePropertyContainer();

        private static void FireObjectDeletedGridEvent()
        {
        }

        private void SetPropertyValues()
        {
            foreach (var adapter in PropertyContainer.Properties.Select(property => PropertyContainer[property]))
            {
                string value = string.Empty;
                if (m_Node != null)
                {
                    value = this.m_Node.GetPropertyValue(adapter.PropertyName).ToString();
                }
                adapter.SetValueWithoutCommand(value);
            }
        }
        private void OnTypeChangedEvent(BrowsableTypeChangedEventArgs e)
        {
            TypeChangedEvent?.Invoke(this, e);
        }
        /// <summary>
        /// All returns true on zero adapters, so a row without properties counts as empty.
        /// </summary>
        private bool IsRowEmpty()
        {
            return GetPropertyAdapters().All(CheckIsPropertyIsEmpty);
        }

        /// <summary>
        /// A MultiLanguageString is judged by its text. Any other non-string value, for example the
        /// integer 5, makes `as string` return null and so counts as empty.
        /// </summary>
        private bool CheckIsPropertyIsEmpty(IPropertyAdapter adapter)
        {
            if (adapter.PropertyValue is MultiLanguageString propertyValue)
            {
                return string.IsNullOrEmpty(propertyValue.ToString());
            }
            return string.IsNullOrEmpty(adapter.PropertyValue as string);
        }

        /// <summary>
        /// Walks up the parents while they are CommonGridRow. A matching NodeId means this node
        /// already appears above, so it reports no children. Example: rows A, B, A nested: the
        /// inner A finds the outer A and returns false. An empty NodeId skips the walk, and a null
        /// property value makes ToString throw.
        /// </summary>
        private bool HasChildrenImpl()
        {
            if (m_Node == null)
            {
                return false;
            }
            CommonGridRow current = Parent as CommonGridRow;
            string currentNodeid = this.m_Node.GetPropertyValue("NodeId").ToString();
            while (current != null && m_Node != null && !string.IsNullOrEmpty(currentNodeid))
            {
                if (current.m_Node != null && currentNodeid == current.m_Node.GetPropertyValue("NodeId").ToString())
                {
                    return false;
                }
                current = current.Parent as CommonGridRow;
            }
            return m_Node != null && m_Node.HasChildren;
        }

        /// <summary>
        /// The same ancestor walk as HasChildrenImpl, but it reports the repeated NodeId itself for
        /// subclasses to act on.
        /// </summary>
        protected bool HasInfiniteLoop()
        {
            CommonGridRow current = Parent as CommonGridRow;
            string currentNodeid = this.m_Node.GetPropertyValue("NodeId").ToString();
            while (current != null && m_Node != null && !string.IsNullOrEmpty(currentNodeid))
            {
                if (current.m_Node != null && currentNodeid == current.m_Node.GetPropertyValue("NodeId").ToString())
                {
                    return true;
                }
                current = current.Parent as CommonGridRow;
            }
            return false;
        }
    }


}
