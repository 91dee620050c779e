/*
 * Watches a core object for committed model changes and forwards attribute changes to registered
 * property adapters. The constructor subscribes to transaction notifications through the
 * persistence service's notification service. For each changed attribute, the handler maps the
 * attribute name to a key with LookupId and calls OnValueChanged on every adapter registered under
 * that key. Register and Deregister maintain the key-to-adapters table, and Dispose ends the
 * subscription and empties the table. The subscription id in m_NotificationChangeId is shared by
 * the handler, which uses it to select this subscription's changed objects, and by Dispose.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.DB;
using Siemens.Automation.ObjectFrame.Notification;
using Siemens.Automation.ObjectFrame.Results;
using Siemens.Automation.Utilities;
using Siemens.Welrator.OpcUa.BusinessLogic.Adapter;
using Siemens.Welrator.OpcUa.BusinessLogic.DataElements;
using Siemens.Welrator.OpcUa.Utilities;
using Siemens.Welrator.Lang.PLInterface;
using Siemens.Welrator.OpcUa.DataHandler;
using Siemens.Welrator.PlcLanguages.ModelPL.DOL.DOLModel;

namespace Siemens.Welrator.OpcUa.BusinessLogic.DataHandler
{
    internal class CoreAttributeChangeNotifier: IChangeable
    {
        readonly INotificationService m_ObjectFrameNotificationService;
        readonly NotificationId m_NotificationChangeId;
        /// <summary>
        /// Maps attribute names from the core object to the keys that adapters register under;
        /// names missing here fall back to a prefixed form in LookupId.
        /// </summary>
        readonly Dictionary<string, string> m_CoreToIdStrMap;
        /// <summary>
        /// Adapters per key. A key exists only while it has at least one adapter, because
        /// Deregister removes a key once its list is empty.
        /// </summary>
        readonly Dictionary<string, List<IPropertyAdapter>> m_PropertyAdpaters = new Dictionary<string, List<IPropertyAdapter>>();
        /// <summary>
        /// The subscription covers both relation and attribute changes, but the handler acts only
        /// when the attribute flag is present.
        /// </summary>
        static ModelChangeTypes ModelChangeTypes => ModelChangeTypes.Relations | ModelChangeTypes.Attributes;

        public CoreAttributeChangeNotifier(
            ClientConfigurationDataHandler parent, 
            IServiceFactory serviceProvider, 
            ICoreObject coreObject,
            Dictionary<string, string> coreStrToIdStr)
        {
            // Any null argument leaves the instance with no subscription and a null map, so no
            // notifications arrive. Register and Deregister still work, because the adapter table
            // is created with the field.
            if (serviceProvider == null || coreObject == null || parent == null || coreStrToIdStr == null)
            {
                return;
            }

            m_CoreToIdStrMap = coreStrToIdStr;

            var persistenceService = serviceProvider.GetService<ICorePersistence>();
            m_ObjectFrameNotificationService = persistenceService?.GetService<INotificationService>();

            if (m_ObjectFrameNotificationService != null)
            {
                // The returned id is used in the handler to query this subscription's changed
                // objects and in Dispose to unsubscribe.
                m_NotificationChangeId = m_ObjectFrameNotificationService.SubscribeNotification(
                    NotificationType.Transaction, ModelChangeTypes, coreObject, NotificiationChangeAttributeHandler);
            }
        }

        /// <summary>
        /// Example: with the map {"Value" -&gt; "val"}, attribute "Value" yields "val", and an
        /// unmapped attribute "Limit" yields "tag_Limit".
        /// </summary>
        string LookupId(string coreId)
        {
            if (!m_CoreToIdStrMap.TryGetValue(coreId, out var id))
                id = "tag_" + coreId;
            return id;
        }

        void NotificiationChangeAttributeHandler(NotificationType notificationType, ModelChangeTypes modelChangeTypes, IModelChanges modelChanges)
        {
            // Notifications that carry only relation changes are ignored.
            if ((modelChangeTypes & ModelChangeTypes.Attributes) == ModelChangeTypes.Attributes)
            {
                foreach (var changedObject in modelChanges.GetChangedObjects(m_NotificationChangeId))
                {
                    var objectChanges = modelChanges.GetObjectChanges(changedObject);

                    // Raised once per changed object and before any adapter for that object is
                    // notified, so cache listeners always run first.
                    OnUpdateCoreObjectCache?.Invoke(this, new System.EventArgs());

                    var attributeChangeList = objectChanges.GetChangedAttributes();

                    foreach (var attributeChange in attributeChangeList)
                    {
                        var id = LookupId(attributeChange.AttributeName);
                        // Attributes with no registered adapters are skipped.
                        if (m_PropertyAdpaters.ContainsKey(id))
                        {
                            var propAdapterList = m_PropertyAdpaters[id];

                            // Adapters that do not implement IChangeableObserver are skipped. Each
                            // observer gets a full-reason update for its own property name.
                            foreach (var propertyAdapter in propAdapterList)
                            {
                                (propertyAdapter as IChangeableObserver)?.OnValueChanged(
                                    propertyAdapter.PropertyName,
                                    new PropertyAdapterUpdateEventArgs(PropertyChangedReason.All, true, false));
                            }
                        }
                    }
                }
            }
        }

        internal System.EventHandler OnUpdateCoreObjectCache;

        /// <summary>
        /// Adds prop under key and creates the list on first use. Registering the same adapter
        /// twice under one key has no effect.
        /// </summary>
        public void Register(string key, IPropertyAdapter prop)
        {
            if (!m_PropertyAdpaters.ContainsKey(key))
            {
                m_PropertyAdpaters.Add(key, new List<IPropertyAdapter>());
            }
            var listeners = m_PropertyAdpaters[key];
            if (listeners.Contains(prop))
            {
                return;
            }
            listeners.Add(prop);
        }

        /// <summary>
        /// Removes prop from the key's list and drops the key once the list is empty. Unknown keys
        /// or adapters are ignored.
        /// </summary>
        public void Deregister(string key, IPropertyAdapter prop)
        {
            if (m_PropertyAdpaters.ContainsKey(key))
            {
                var listeners = m_PropertyAdpaters[key];
                listeners.Remove(prop);
                if (listeners.Count == 0)
                {
                    m_PropertyAdpaters.Remove(key);
                }
            }
        }

        bool m_DisposedValue;

        /// <summary>
        /// Does its work only on the first call. With disposing set to true, it ends the
        /// subscription and releases all adapter references; later calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!m_DisposedValue)
            {
                if (disposing)
                {
                    m_ObjectFrameNotificationService?.UnsubscribeNotification(m_NotificationChangeId);

                    m_PropertyAdpaters.Clear();
                }
                m_DisposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }
    }
}
