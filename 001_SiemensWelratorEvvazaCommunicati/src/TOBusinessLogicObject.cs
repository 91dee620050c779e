/*
 * Watches a data block's member view and turns member value changes into calls on the editor
 * support's property adapter handler. RegisterPropertyChanged builds one
 * PropertyAdapterDescription per member path from the member tree and subscribes OnDbMemberChanged
 * to the view's Changed event; UnregisterPropertyChanged reverses both. ReadControls attaches
 * control definitions read from XML to adapters that already exist, so it only has an effect after
 * registration has filled PropertyAdapters. On a change, the handler clears the local and remote
 * data object caches, works out whether this object is the local or remote UDT, forwards the
 * change, and then runs the event methods of the matching adapter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Windows.Forms;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Evvaza.Communications.WizardBase;
using Siemens.Welrator.PlcLanguages.TechnologicalService;
using Siemens.Welrator.Evvaza.Communications._Helpers;
using Siemens.Automation.Basics;
using Siemens.Automation.UI.Controls;
using Siemens.Welrator.PlcLanguages.Public.BlockInterface;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.HwConfiguration.Connections.Block.Base;
using Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport;

namespace Siemens.Welrator.Evvaza.Communications
{
    public class TOBusinessLogicObject
    {
        #region public properties

        public string Assembly { get; set; }

        public string Resocurces { get; set; }

        public Dictionary<string, PropertyAdapterDescription> PropertyAdapters
        {
            get
            {
                // The dictionary is created on first access and kept from then on;
                // UnregisterReadDbPropertyAdapters uses the field directly.
                return m_PropertyAdapters == null ? m_PropertyAdapters = new Dictionary<string, PropertyAdapterDescription>() : m_PropertyAdapters;
            }
        }

        #endregion
        #region private members

        private Dictionary<string, PropertyAdapterDescription> m_PropertyAdapters;

        // core object of industrial ethernet connection
        private readonly ICoreObject m_CoreObject;

        // editor support object
        private EditorSupportBase m_EditorSupport;

        // db member view
        private IMemberDataView m_ViewData;

        /// <summary>
        /// Holds the name of the member being forwarded while the decorator call runs, so a change
        /// raised again during that call returns at once instead of recursing.
        /// </summary>
        private string m_RecursivEvent = string.Empty;

        /// <summary>
        /// Holds the new CONNECTION_TYPE value while that change is handled; while it is non-empty,
        /// changes to members outside the keyed paths are not forwarded.
        /// </summary>
        private string m_WhileProtChange = string.Empty;

        /// <summary>
        /// Set only after a successful subscription, so Unregister detaches the handler at most
        /// once.
        /// </summary>
        private bool m_IsRegistered;
        #endregion

        #region internal constructor
        /// <summary>
        /// Constructor initializes object
        /// </summary>
        /// <param name="coreObject">The core object to hand into the constructor</param>
        /// <param name="editorSupport">The editor support object</param>
        internal TOBusinessLogicObject(ICoreObject coreObject, EditorSupportBase editorSupport)
        {
            // can happen if there are many intial calls to editorservice.
            if (coreObject == null)
                return;

            // With a null editorSupport the core object is not stored either, and the object stays
            // empty.
            if (editorSupport != null)
            {
                m_EditorSupport = editorSupport;
                m_WhileProtChange = string.Empty;
                m_RecursivEvent = string.Empty;
                m_CoreObject = coreObject;
            }
        }

        #endregion

        #region private function
        /// <summary>
        /// read db property adapters
        /// </summary>
        /// <param name="coreObject">core object of db</param>
        private void ReadDbPropertyAdapters(ICoreObject coreObject)
        {
            m_ViewData = coreObject.GetService<IMemberDataView>();

            foreach (var element in m_ViewData.Children)
                AddPropertyAdapters(element, element.Name);
        }

        /// <summary>
        /// adds adpters recursively
        /// </summary>
        private void AddPropertyAdapters(IMember navItem, string propertyAdapterName)
        {
            // "Static" gets no adapter, and its children start fresh paths without a prefix. For
            // Static > Conn > Port the keys are "Conn" and "Conn.Port".
            if (navItem.Name != "Static")
            {
                // Wraps the member's StartValue adapter from its own property container and gives
                // it the dotted path as its name.
                var extender = new PropertyAdapterExtender(((IPropertyContainer)((IServiceProvider)navItem).GetService(typeof(IPropertyContainer)))["PlcLanguages.BlockInterfaceService.StartValue"], propertyAdapterName);
                // Add throws on a repeated path, so the dictionary must be empty before a rebuild.
                PropertyAdapters.Add(propertyAdapterName, new PropertyAdapterDescription(propertyAdapterName, extender));
                if (navItem.ChildrenCount == 0 || navItem.Children == null)
                    return;

                foreach (var member in navItem.Children)
                    AddPropertyAdapters(member, propertyAdapterName + "." + member.Name);
            }
            else
            {
                if (navItem.ChildrenCount == 0 || navItem.Children == null)
                    return;

                foreach (var member in navItem.Children)
                    AddPropertyAdapters(member, member.Name);
            }
        }

        /// <summary>
        /// reads the type conversion items
        /// </summary>
        private void ReadTypeConversionItems(XmlNode node, string resources, ref IDictionary<string, string> dict)
        {
            // Only the direct children of the node are read, not deeper descendants.
            node = node.FirstChild;
            while (node != null)
            {
                if (node.Name == "TypeConversionItem")
                {
                    string valuename;
                    TryGetAttributeValue("PropertyAdapterValue", node, out valuename);
                    string resCode;
                    TryGetAttributeValue("ResourceID", node, out resCode);
                    // A missing attribute comes back as an empty string, so items lacking either
                    // attribute are skipped.
                    if (valuename.Length != 0 && resCode.Length != 0)
                    {
                        MultiLanguageString msg = new MultiLanguageString(resCode, Type.GetType(resources));
                        // A repeated PropertyAdapterValue throws an ArgumentException.
                        dict.Add(valuename, msg.ToString());
                    }
                }
                node = node.NextSibling;
            }
        }

        /// <summary>
        /// read contols xml span
        /// </summary>
        internal void ReadControls(XmlNode node, string pageClass, string nodeId)
        {
            node = node.FirstChild;
            while (node != null)
            {
                if (node.Name == "Control")
                {
                    var controlDefinition = new ControlDefinition { PageClass = pageClass, NodeId = nodeId };
                    // name
                    string value;
                    TryGetAttributeValue("Name", node, out value);
                    // Prefixing with the page class keeps controls with the same name on different
                    // pages apart.
                    controlDefinition.Name = pageClass + "." + value;
                    // text
                    TryGetAttributeValue("Text", node, out value);
                    controlDefinition.Text = value;
                    //tooltip
                    TryGetAttributeValue("ToolTip", node, out value);
                    controlDefinition.ToolTip = value;
                    // converter
                    if (TryGetAttributeValue("TypeConverterClass", node, out value))
                    {
                        controlDefinition.TypeConverterClass = value;
                        IDictionary<string, string> dictionary = new Dictionary<string, string>();
                        this.ReadTypeConversionItems(node, this.Resocurces, ref dictionary);
                        controlDefinition.ConversionDictionary = dictionary;
                    }
                    // dependend property adapter
                    TryGetAttributeValue("PropertyAdapterName", node, out value);

                    // Controls whose adapter name matches no key, including those with no
                    // PropertyAdapterName attribute, are dropped silently.
                    if (PropertyAdapters.ContainsKey(value))
                        PropertyAdapters[value].DependendControls.Add(controlDefinition.Name, controlDefinition);
                }
                node = node.NextSibling;
            }
        }

        /// <summary>
        /// sets ref to value, if attributename exists
        /// </summary>
        /// <param name="attributeName">name of attribute</param>
        /// <param name="node">node containing attribute</param>
        /// <param name="value">is set if attribute exists</param>
        internal bool TryGetAttributeValue(string attributeName, XmlNode node, out string value)
        {
            // Callers get an empty string rather than null on every failure path, so they can test
            // Length directly.
            value = string.Empty;

            if (node == null || node.Attributes == null)
                return false;
            var xmlAttribute = node.Attributes[attributeName];
            if (xmlAttribute == null)
                return false;
            value = xmlAttribute.Value;
            return true;
        }


        private bool IsBaseValid()
        {
            // Returns false only when a wizard handler with page support exists but has no
            // environment target; in every other case the base counts as valid.
            var service = m_EditorSupport.PropertyAdapterHandlerDecorator.PropertyAdapterHandler as WizardPropertyAdapterHandler;
            if (service == null || service.Service == null || service.Service.PropertyPageSupport == null)
                return true;

            return service.Service.PropertyPageSupport.EnvironmentTarget != null;
        }

        /// <summary>
        /// Called when a member of the db view has changed
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">changed value</param>
        private void OnDbMemberChanged(object sender, ChangedEventArgs e)
        {
            // Only value changes are handled; changes to any other member property are ignored.
            if (e.ChangedProperty != MemberProperty.Value)
                return;

            IMember member = e.Member;

            var propertyAdapterDecorator = this.m_EditorSupport.PropertyAdapterHandlerDecorator;
            if (propertyAdapterDecorator == null)
                return;

            // Without a connector service there is nothing to forward to, so the handler
            // unsubscribes itself.
            if (m_EditorSupport.ConnectorService == null)
            {
                UnregisterPropertyChanged();
                return;
            }

            //this property is quite important for changing udt links. otherwise that data would not be updated during
            //some editor events.
            var service = m_EditorSupport.ConnectorService.WizardService;
            var localDataObject = m_EditorSupport.DataContainer.DataObjectLocal;
            var remoteDataObject = m_EditorSupport.DataContainer.DataObjectRemote;

            // Clearing both caches makes the following reads in WizardDataObject fetch fresh
            // values from the data layer instead of returning stale cached entries.
            if (localDataObject != null)
                localDataObject.ClearValueCache();
            if (remoteDataObject != null)
                remoteDataObject.ClearValueCache();

            if (!IsBaseValid())
            {
                UnregisterPropertyChanged();
                return;
            }

            string propertyChangedName = UniqueName(member);

            // An empty name comes from a member with no parent, such as the top-level member,
            // which has no adapter key.
            if (propertyChangedName.Length == 0)
            {
                if (member == null)
                    return;
                if (member.Name.Length != 0 && e.OldValue != e.NewValue && !e.IsFromUndoAction)
                {
                    if (m_RecursivEvent.Length != 0)
                        return;
                    m_RecursivEvent = member.Name;

                    if (service != null)
                    {
                        // The side passed on is chosen by comparing this object's core object with
                        // the service's local and remote UDTs; when it matches neither, nothing is
                        // forwarded.
                        if (Equals(service.LocalUdt, m_CoreObject))
                        {
                            if (m_WhileProtChange.Length == 0)
                                propertyAdapterDecorator.OnDbMemberChanged("LOCAL", member, propertyChangedName, e.NewValue);
                        }
                        else if (Equals(service.RemoteUdt, m_CoreObject))
                        {
                            if (m_WhileProtChange.Length == 0)
                                propertyAdapterDecorator.OnDbMemberChanged("REMOTE", member, propertyChangedName, e.NewValue);
                        }
                    }

                    // Cleared after the call so the next genuine change is handled again.
                    m_RecursivEvent = string.Empty;
                    return;
                }

                // Undo changes to such members are not forwarded and only refresh the wizard
                // handler; the cast throws if the handler is of another type.
                if (e.IsFromUndoAction)
                {
                    var propertyAdapter = (WizardPropertyAdapterHandler)propertyAdapterDecorator.PropertyAdapterHandler;
                    propertyAdapter.RefreshDuringUndo(e, member.Name);
                }

                return;
            }

            // Setting this before forwarding suppresses forwarding of the nested member changes
            // the connection type change triggers; it is cleared again below.
            if (propertyChangedName == "CONNECTION_TYPE")
                m_WhileProtChange = e.NewValue;
            // New values that differ from the old ones and do not come from undo are forwarded;
            // everything else falls to the undo refresh.
            if (((e.OldValue == null && e.NewValue != null) || (e.OldValue != e.NewValue)) && !e.IsFromUndoAction)
            {
                if (service != null)
                {
                    if (Equals(service.LocalUdt, m_CoreObject))
                        propertyAdapterDecorator.OnDbMemberChanged("LOCAL", member, propertyChangedName, e.NewValue);
                    else if (Equals(service.RemoteUdt, m_CoreObject))
                        propertyAdapterDecorator.OnDbMemberChanged("REMOTE", member, propertyChangedName, e.NewValue);
                }
            }
            else if (service != null && !Equals(service.LocalUdt, m_CoreObject))
            { //check is needded, becausse for picotanks we want to avoid dupplicate RefreshDuringUndo calls
                var propertyAdapter = (WizardPropertyAdapterHandler)propertyAdapterDecorator.PropertyAdapterHandler;
                propertyAdapter.RefreshDuringUndo(e, propertyChangedName);
            }

            if (propertyChangedName == "CONNECTION_TYPE")
                m_WhileProtChange = string.Empty;

            // One error collector is shared by all event methods of this adapter. The indexer
            // throws KeyNotFoundException when the path has no registered adapter.
            IErrorInfo errors = new RolloutInfo();
            foreach (var eventMethod in PropertyAdapters[propertyChangedName].EventMethods)
                eventMethod.Do(e.NewValue, ref errors, m_CoreObject);
        }

        /// <summary>
        /// generates a unique name for a given member in the db view controller definition
        /// </summary>
        /// <param name="member">member in db view</param>
        private string UniqueName(IMemberContainer member)
        {
            var parent = member != null ? member.Parent : null;
            if (parent == null)
                return string.Empty;

            // Parent paths end with a dot. The topmost member has an empty name, so the path
            // starts at its children, for example "Conn.Port". "Static" is left out, as the
            // adapters are keyed without it (AddPropertyAdapters).
            if (member.Name == "Static")
                return UniqueName(parent);
            // Members with children add a trailing dot, and leaves add their bare name.
            return UniqueName(parent) + (member.ChildrenCount != 0 ? member.Name + "." : member.Name);
        }

        /// <summary>
        /// Unregister for property changed
        /// </summary>
        public void UnregisterPropertyChanged()
        {
            // Returning here makes repeated calls harmless, since the handler is removed only
            // once.
            if (m_ViewData == null || m_IsRegistered == false)
                return;

            m_ViewData.Changed -= OnDbMemberChanged;

            // Removes the adapters along with the subscription, so a later registration rebuilds
            // them from the current member tree.
            UnregisterReadDbPropertyAdapters();

            m_IsRegistered = false;
        }

        /// <summary>
        /// Unregister DB's property adapters
        /// </summary>
        private void UnregisterReadDbPropertyAdapters()
        {
            // Only extender adapters hold a registration that needs releasing; all descriptions
            // are dropped afterwards.
            var allExtenders =
                m_PropertyAdapters.Values.Where(x => x.PropertyAdapter is PropertyAdapterExtender);

            foreach (var extenders in allExtenders)
                ((PropertyAdapterExtender)extenders.PropertyAdapter).Unregister();

            m_PropertyAdapters.Clear();
        }

        /// <summary>
        /// Register for property changed on current db member, and on each of its property
        /// adapter description
        /// </summary>
        public void RegisterPropertyChanged()
        {
            // Unsubscribing first empties PropertyAdapters, so the rebuild below does not fail on
            // duplicate keys and the handler is never attached twice.
            this.UnregisterPropertyChanged();
            if (m_IsRegistered == true)
                return;

            this.ReadDbPropertyAdapters(m_CoreObject);
            if (m_ViewData == null)
                return;

            // The subscription comes after the adapters are read, so change events always find a
            // filled dictionary.
            this.m_ViewData.Changed += this.OnDbMemberChanged;
            this.m_IsRegistered = true;
        }
        #endregion
    }
}
