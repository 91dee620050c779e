/*
 * Configuration strategy for configured connections, where each local storage entry is tied to a
 * connection point in the hardware configuration. When an entry is selected, SetLocalStorage first
 * gets connection info, creating a new configured connection for new entries. It then reuses an
 * existing DB for that info or creates a new UDT. A new UDT is seeded with the id, connection
 * type, remote address and remote port read from the local connection point. The result is handed
 * to the property adapter handler unless it already is the container's local UDT.
 */
using Siemens.Welrator.Evvaza.Communications._BusinessLogic;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.HwConfiguration.Basics.Basics;
using Siemens.Welrator.HwConfiguration.Connections.Block.Base;
using Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport;
using Siemens.Welrator.Evvaza.Communications.WizardBase.ElementTypes;
using Siemens.Welrator.Evvaza.Communications._Enums;
using System;

namespace Siemens.Welrator.Evvaza.Communications.WizardBase.ConfigurationStrategy
{
    internal class ConfiguredConnectionStrategy : BaseConnectionStrategy, IConfigurationStrategy
    {
        internal ConfiguredConnectionStrategy(WizardPropertyAdapterHandler propertyAdapterHandler)
            : base(propertyAdapterHandler)
        {}

        /// <summary>
        /// Only connection-point entries, and new plain entries (which are wrapped into one), are
        /// processed; an existing plain entry that is not a WizardListElementStorageConnPoint is
        /// ignored.
        /// </summary>
        void IConfigurationStrategy.SetLocalStorage(WizardListElementStorage listElement)
        {
            if (listElement == null)
            {
                return;
            }

            var listElementStorage = listElement as WizardListElementStorageConnPoint;
            if (listElementStorage == null && listElement.IsNew)
            {
                listElementStorage = new WizardListElementStorageConnPoint(listElement);
            }

            if (listElementStorage != null)
            {
                SetLocalStorage(listElementStorage);
            }
        }

        IWizardListElementStorage IConfigurationStrategy.CreateListElementStorage(ICoreObject udt, ICoreObject connPoint)
        {
            return new WizardListElementStorageConnPoint(udt, connPoint);
        }

        IWizardListElementStorage IConfigurationStrategy.CreateListElementStorageNew(string name)
        {
            return new WizardListElementStorageConnPoint(name);
        }

        /// <summary>
        /// Steps run in order: connection info, then DB lookup by that info, then the data object.
        /// CreateConfiguredConnection may return null; the ?. calls then pass a null connection
        /// point, and the new UDT gets the container's connection type.
        /// </summary>
        private void SetLocalStorage(WizardListElementStorageConnPoint listElement)
        {
            ICoreObject communicationsJob =
                Service.EditorSupport.DataContainer.LocalTarget;

            // An empty name means no proposed local name is passed when the new connection is
            // created.
            IConnInfo connInfo = listElement.IsNew
                ? CreateConfiguredConnection(listElement.HasUserDefinedName ? listElement.Name : string.Empty)
                : Service.Utilities.ConnectionService.GetConnInfoForConnPoint(listElement.ConnPoint);

            ICoreObject createdDb;

            // A DB already bound to the list entry takes precedence over searching the
            // communications job for one that matches the connection info.
            if (listElement.CoreObject != null)
            {
                createdDb = listElement.CoreObject;
            }
            else
            {
                createdDb = PropertyAdapterHandler.FindDbForConfiguredConnection(communicationsJob, connInfo);
            }

            IWizardDataObject localStorage;
            if (createdDb != null)
            {
                // If DB already exists
                localStorage = WizardDataObject.CreateDataObject(Service, createdDb, DataLayerPartner.Local, false);
                localStorage.SetConfiguredConnPoint(connInfo?.LocalConnPointCoreObject);
            }
            else
            {
                // No DB found -> create new UDT
                localStorage = CreateLocalDataObject(
                    Service.BlockService.CreateUdtDbName(communicationsJob),
                    connInfo?.LocalConnPointCoreObject);
            }

            // Handing over is skipped when the resolved object already is the current local UDT,
            // so reselecting the same entry changes nothing.
            if (Equals(localStorage.CoreObject, Service.EditorSupport.DataContainer.LocalUdt))
            {
                return;
            }

            PropertyAdapterHandler.SetLocalDataObject(localStorage);
        }

        private IWizardDataObject CreateLocalDataObject(string name, ICoreObject connPoint)
        {
            IWizardDataObject localStorage = CreateLocalUdtAndDataObject(name, connPoint);
            SetDataObjectInitialValues(localStorage);

            return localStorage;
        }

        /// <summary>
        /// Called only for newly created UDTs; existing DBs keep their stored values.
        /// </summary>
        private void SetDataObjectInitialValues(IWizardDataObject dataObject)
        {
            if (dataObject == null)
            {
                return;
            }

            SetConnIdFromConfiguredConnection(dataObject);
            dataObject.SetValue("connectiontype", WizardConnectionType.CONFIGURED_CONNECTION);
            SetRemIpAddrFromConfiguredConnection(dataObject);
            SetRemPortFromConfiguredConnection(dataObject);
        }

        /// <summary>
        /// Reads the virtual connection id as a string, with "-1" as the default. Example: "-1"
        /// becomes -1, which is below zero, so the settings' default id is used; "5" becomes 5 and
        /// is stored. With no local connection point, the null string converts to 0, which is kept.
        /// A non-numeric string makes Convert.ToInt64 throw.
        /// </summary>
        private void SetConnIdFromConfiguredConnection(IWizardDataObject dataObject)
        {
            IConfigBase localConnPoint = dataObject.GetConnInfo()?.LocalConnPoint;
            long connId = Convert.ToInt64(((IConfigObject)localConnPoint)?
                                                .AttributeAccess.GetAnyAttribute<string>("ConnIdVirtual", new AttributeAccessCode(), "-1"));
            if (connId < 0)
            {
                connId = Service.SettingsService.DefaultConnectionId;
            }

            dataObject.SetValue("id", connId);
        }

        private void SetRemIpAddrFromConfiguredConnection(IWizardDataObject dataLayer)
        {
            if (dataLayer?.GetConnInfo()?.LocalConnPoint == null)
            {
                return;
            }

            AttributeAccessCode accessCode = new AttributeAccessCode();

            string remoteAddress =
                ((IConfigObject)dataLayer.GetConnInfo().LocalConnPoint).AttributeAccess.GetAnyAttribute<string>("ConnPartnerAddressVirtual", accessCode, String.Empty);

            if (string.IsNullOrEmpty(remoteAddress))
            {
                return;
            }

            // The "Not Valid" marker is replaced before the global DB check, so the replacement
            // only takes effect when the value is actually written.
            if (string.Equals("Not Valid", remoteAddress))
            {
                remoteAddress = "0.0.0.0";
            }

            // Only global DBs receive the remote address; for any other data object the method
            // stops here.
            if (dataLayer.IsGlobalDb == false)
            {
                return;
            }

            if (Service.EditorSupport is TRCV_C_Support)
            {
                remoteAddress = "0.0.0.0";
            }

            // Check if a new remote IP address was set.
            string oldRemipaddr = dataLayer.GetValue<string>("REM_IP_ADDR");
            // REM_IP_ADDR is written only when the new text differs from the stored value,
            // compared with the invariant culture.
            if (!string.Equals(remoteAddress, oldRemipaddr, StringComparison.InvariantCulture))
            {
                dataLayer.SetValue("REM_IP_ADDR", remoteAddress);
            }
        }

        /// <summary>
        /// Handles the remote UDP port the same way as the address. An empty value writes nothing,
        /// and "Not Valid" and TRCV_C_Support both give "0". Only global DBs are updated, and only
        /// when the value differs from REM_PORT_NR.
        /// </summary>
        private void SetRemPortFromConfiguredConnection(IWizardDataObject dataLayer)
        {
            if (dataLayer?.GetConnInfo()?.LocalConnPoint == null)
            {
                return;
            }

            AttributeAccessCode accessCode = new AttributeAccessCode();

            string remotePort =
                ((IConfigObject)dataLayer.GetConnInfo().LocalConnPoint).AttributeAccess.GetAnyAttribute<string>("ConnUdpPortRemoteVirtual", accessCode, String.Empty);

            if (string.IsNullOrEmpty(remotePort))
            {
                return;
            }

            if (string.Equals("Not Valid", remotePort))
            {
                remotePort = "0";
            }

            if (dataLayer.IsGlobalDb == false)
            {
                return;
            }

            if (Service.EditorSupport is TRCV_C_Support)
            {
                remotePort = "0";
            }

            // Check if a new remote port was set.
            string oldRemPort = dataLayer.GetValue<string>("REM_PORT_NR");

            if (string.Equals(remotePort, oldRemPort, StringComparison.InvariantCulture) == false)
            {
                dataLayer.SetValue("REM_PORT_NR", remotePort);
            }
        }

        /// <summary>
        /// Makes sure the container's protocol type is known, then asks for a template connection
        /// info for the remote target, its target type and that protocol. The connection is created
        /// from this template, and null is returned when no template exists. A non-empty name is
        /// added as the proposed local name.
        /// </summary>
        private IConnInfo CreateConfiguredConnection(string name)
        {
            IWizardDataContainer container = Service.EditorSupport.DataContainer;

            SetAppropriateProtocolTypeIfUnknown();

            IConnInfo tpl = WizardConfiguredConnectionUtilities.GetConfiguredConnectionTypeInfo(
                Service,
                container.RemoteTarget.Target,
                container.ConnectionType,
                container.RemoteTarget.TargetType);

            if (tpl == null)
            {
                return null;
            }

            if (string.IsNullOrEmpty(name) == false)
            {
                tpl.CustomArguments.Add("ConnProposedLocalName", name);
            }

            tpl = WizardConfiguredConnectionUtilities.CreateConfiguredConnection(Service, tpl);

            return tpl;
        }
    }
}
