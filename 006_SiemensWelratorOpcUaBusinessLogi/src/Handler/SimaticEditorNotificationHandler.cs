/*
 * Routes editor notifications for one configuration object to an inner handler chosen by that
 * object's subtype. The constructor resolves the core object through the object frame navigation
 * service, reads its subtype, and registers at most one inner handler under that subtype string: a
 * CompanionSpecEditorNotificationHandler for "OpcUa.ServerConfiguration" or a
 * SimaticInterfaceEditorNotificationHandler for "OpcUa.WelratorInterface". OnModelChange, UndoRedo
 * and TopLevelRename then forward the raw change set to the handler stored under m_SubType.
 * ContainsObject asks the registered handlers whether any of them tracks a given id.
 */
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.Grid;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using System.Collections.Generic;
using System.Linq;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Handler
{
    internal class SimaticEditorNotificationHandler : IWelratorEditorNotificationHandler
    {
        /// <summary>
        /// Set once in the constructor and used as the dictionary key for every forwarded call; it
        /// stays null when no core object is found.
        /// </summary>
        private readonly string m_SubType;

        /// <summary>
        /// Keyed by subtype string. The two subtype checks compare against different literals, so
        /// the constructor adds at most one entry.
        /// </summary>
        private readonly Dictionary<string, IWelratorEditorNotificationHandler> m_Dictionary = new Dictionary<string, IWelratorEditorNotificationHandler>();

        public SimaticEditorNotificationHandler(string configurationObjectId, IOpcUaService opcUaService, IGridService gridService)
        {
            // Every step is null-conditional, so a missing service, a missing factory or a null
            // opcUaService all end in a null core object.
            var service = opcUaService?.ServiceFactory?.GetService<IObjectFrameNavigationService>();
            var coreObject = service?.LookupCoreObject(configurationObjectId);
            if (coreObject == null)
            {
                RemoveFromDictionary(configurationObjectId);
                return;
            }

            m_SubType = coreObject.GetSubType();
            if (string.IsNullOrEmpty(m_SubType))
            {
                // An empty subtype leaves the dictionary empty, and every forwarding method
                // returns early.
                return;
            }

            // Equals here is ordinal and case-sensitive, and any subtype other than the two
            // literals registers no handler.
            if (m_SubType.Equals("OpcUa.ServerConfiguration"))
            {
                m_Dictionary.Add("OpcUa.ServerConfiguration", new CompanionSpecEditorNotificationHandler(configurationObjectId, opcUaService, gridService));
            }

            if (m_SubType.Equals("OpcUa.WelratorInterface"))
            {
                m_Dictionary.Add("OpcUa.WelratorInterface", new SimaticInterfaceEditorNotificationHandler(configurationObjectId, opcUaService, gridService));
            }
        }

        void IWelratorEditorNotificationHandler.OnModelChange(Dictionary<string, object> changeSet)
        {
            if (string.IsNullOrEmpty(m_SubType))
            {
                return;
            }

            // Guards subtypes that passed the empty check but matched neither literal in the
            // constructor.
            if (!m_Dictionary.ContainsKey(m_SubType))
            {
                return;
            }

            m_Dictionary[m_SubType].OnModelChange(changeSet);
        }

        void IWelratorEditorNotificationHandler.UndoRedo(Dictionary<string, object> changeSet)
        {
            if (string.IsNullOrEmpty(m_SubType))
            {
                return;
            }

            if (!m_Dictionary.ContainsKey(m_SubType))
            {
                return;
            }

            m_Dictionary[m_SubType].UndoRedo(changeSet);
        }

        void IWelratorEditorNotificationHandler.TopLevelRename(Dictionary<string, object> changeSet)
        {
            if (string.IsNullOrEmpty(m_SubType))
            {
                return;
            }

            if (!m_Dictionary.ContainsKey(m_SubType))
            {
                return;
            }

            m_Dictionary[m_SubType].TopLevelRename(changeSet);
        }

        bool IWelratorEditorNotificationHandler.ContainsObject(string configurationObjectId)
        {
            return ContainsObject(configurationObjectId);
        }

        private bool ContainsObject(string configurationObjectId)
        {
            // Any returns false on an empty dictionary, so an unrecognised subtype never claims an
            // object.
            return m_Dictionary.Any(dict => dict.Value.ContainsObject(configurationObjectId));
        }

        private IWelratorEditorNotificationHandler FindHandler(string configurationObjectId)
        {
            // Yields the first registered handler that claims the id, or null when none does.
            return m_Dictionary.Where(dict => dict.Value.ContainsObject(configurationObjectId)).Select(dict => dict.Value).FirstOrDefault();
        }

        private string FindKey(string configurationObjectId)
        {
            // Returns the key of the first entry whose handler claims the id. string.Empty means
            // no match, and RemoveFromDictionary checks for that.
            foreach (var dict in m_Dictionary.Where(dict => dict.Value.ContainsObject(configurationObjectId)))
            {
                return dict.Key;
            }

            return string.Empty;
        }

        private void RemoveFromDictionary(string configurationObjectId)
        {
            string key = FindKey(configurationObjectId);
            if (string.IsNullOrEmpty(key))
            {
                return;
            }

            if (!m_Dictionary.ContainsKey(key))
            {
                return;
            }

            m_Dictionary.Remove(key);
        }
    }
}
