/*
 * Carries the result context of a consistency check as an OPC UA notification: a configuration id,
 * server nodes keyed by string, and the check type. The values are fixed at construction and
 * exposed only through explicit interface members. The file also has small extensions that load
 * DLCs as persistent work objects and fetch typed services from any object.
 */
using System;
using System.Collections.Generic;
using Siemens.Automation.Basics;
using Siemens.Welrator.OpcUa.BusinessLogic.Notifications;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;

namespace Siemens.Welrator.OpcUa.BusinessLogic {
    /// <summary>
    /// The notification type is constant, so consumers can route on it before casting to
    /// ISimaticConsistencyCheckNotification.
    /// </summary>
    internal class WelratorConsistencyCheckNotification : ISimaticConsistencyCheckNotification, IOpcUaNotification {
        private readonly Dictionary<string, UaDataServerNode> m_DataServerNodes;
        private readonly string m_ConfigurationId;
        private readonly ConsistencyCheckType m_ConsistenCheckType;

        public WelratorConsistencyCheckNotification(string configurationId, Dictionary<string, UaDataServerNode> serverNodes, ConsistencyCheckType consistenCheckType) {
            // The dictionary reference is stored as given, so changes made to it elsewhere show
            // through ServerNodes.
            m_DataServerNodes = serverNodes;
            m_ConfigurationId = configurationId;
            m_ConsistenCheckType = consistenCheckType;
        }

        #region INotification

        /// <inheritdoc />
        public OpcUaNotificationType NotificationType {
            get {
                return OpcUaNotificationType.OnSimaticConsistencyCheckNotification;
            }
        }
        #endregion

        #region IWelratorConsistencyCheckNotification
        /// <summary>
        /// Explicit implementation: reachable only through an ISimaticConsistencyCheckNotification
        /// reference.
        /// </summary>
        Dictionary<string, UaDataServerNode> ISimaticConsistencyCheckNotification.ServerNodes {
            get {
                return m_DataServerNodes;
            }
        }

        string ISimaticConsistencyCheckNotification.ConfigurationId {
            get {
                return m_ConfigurationId;
            }
        }

        ConsistencyCheckType ISimaticConsistencyCheckNotification.ConsistencyCheckType {
            get {
                return m_ConsistenCheckType;
            }
        }
        #endregion
    }

    internal static class IDlcManagerExtension {
        /// <summary>
        /// Use this method to access work objects
        /// </summary>
        public static T Get<T>(this IDlcManager dlc, string id = null) {
            // Loads with the persistent flag set and casts. An object of another type throws
            // InvalidCastException.
            return (T)dlc.Load(id, /*isPersistent =*/ true);
        }
    }

    internal static class IWorkingContextExtension {
        public static T GetDlc<T>(this IWorkingContext wc, string id = null) {
            // Goes through the context's DLC manager, so the same persistent loading and cast
            // apply.
            return wc.DlcManager.Get<T>(id);
        }
    }

    internal static class ServiceProviderExtension {
        public static T GetService<T>(this object o) where T : class {
            var serviceProvider = o as IServiceProvider;

            // Returns null when the object is not an IServiceProvider or its service is not a T.
            return serviceProvider == null ? null : serviceProvider.GetService(typeof(T)) as T;
        }
    }
}
