/*
 * Configuration strategy for programmed connections, where local storage is a data block created
 * and filled by the wizard instead of being bound to a configured connection point.
 * SetLocalStorage either wraps the existing block of the selected entry or creates a new UDT. A
 * new UDT is initialized, linked to the remote side, given its addresses and, for TCP and UDP, a
 * free local port. The result is handed to the property adapter handler unless it already is the
 * local UDT.
 */
using Siemens.Welrator.Evvaza.Communications._BusinessLogic;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Evvaza.Communications.Utilities;
using Siemens.Welrator.Evvaza.Communications.WizardBase.ElementTypes;
using Siemens.Welrator.Evvaza.Communications._Enums;
using Siemens.Welrator.Evvaza.Communications._Interfaces;

namespace Siemens.Welrator.Evvaza.Communications.WizardBase.ConfigurationStrategy
{
    internal class ProgrammedConnectionStrategy : BaseConnectionStrategy, IConfigurationStrategy
    {
        internal ProgrammedConnectionStrategy(WizardPropertyAdapterHandler propertyAdapterHandler)
            : base(propertyAdapterHandler)
        {}

        void IConfigurationStrategy.SetLocalStorage(WizardListElementStorage listElement)
        {
            if (listElement == null)
            {
                return;
            }

            IWizardDataContainer dataContainer = Service.EditorSupport.DataContainer;

            IWizardDataObject localStorage;
            if (listElement.IsNew)
            {
                // A new entry without a user-defined name gets a generated DB name for the local
                // target.
                string name = listElement.HasUserDefinedName
                    ? listElement.Name
                    : Service.BlockService.CreateUdtDbName(dataContainer.LocalTarget);
                localStorage = CreateLocalDataObject(name);

                // This runs before SetLocalDataObject below, so the container's DataObjectLocal
                // read inside it still refers to the previously used local object.
                SetContentSpecificParameter(localStorage);
            }
            else
            {
                localStorage = WizardDataObject.CreateDataObject(
                    Service,
                    listElement.CoreObject,
                    DataLayerPartner.Local,
                    false);
            }

            if (Equals(localStorage.CoreObject, dataContainer.LocalUdt))
            {
                return;
            }

            PropertyAdapterHandler.SetLocalDataObject(localStorage);
        }

        /// <summary>
        /// The connection point is ignored; programmed entries are identified by their block alone.
        /// </summary>
        IWizardListElementStorage IConfigurationStrategy.CreateListElementStorage(ICoreObject udt, ICoreObject connPoint)
        {
            return new WizardListElementStorage(udt);
        }

        IWizardListElementStorage IConfigurationStrategy.CreateListElementStorageNew(string name)
        {
            return new WizardListElementStorage(name);
        }

        private void SetContentSpecificParameter(IWizardDataObject dataObject)
        {
            IWizardDataContainer container = Service.EditorSupport.DataContainer;
            IWizardDataObject currentlyUsedDataObjectLocal = container.DataObjectLocal;

            PropertyAdapterHandler.SetRemoteAddress(dataObject);

            if (currentlyUsedDataObjectLocal == null)
            {
                return;
            }

            if (container.ConnectionType == WizardConnectionType.TCP || container.ConnectionType == WizardConnectionType.UDP)
            {
                SetContentSpecificParameterPort(dataObject, currentlyUsedDataObjectLocal);
            }
        }

        /// <summary>
        /// Assigns a new port only when the previous local object had a valid one. Example: a
        /// previous localport of "2000" parses to 2000, which is above zero, so the next free local
        /// port for the target, computed with the new block passed in, is stored. "0", "" or
        /// non-numeric text leave the initialized value.
        /// </summary>
        private void SetContentSpecificParameterPort(IWizardDataObject dataObject, IWizardDataObject currentlyUsedDataObjectLocal)
        {
            int currentlyUsedLocalPort;

            if (!int.TryParse(currentlyUsedDataObjectLocal.GetValue<string>("localport"), out currentlyUsedLocalPort))
            {
                return;
            }

            if (currentlyUsedLocalPort <= 0)
            {
                return;
            }

            int currentFreeLocalPort = Service.BlockService.GetNextFreeLocalPort(Service.EditorSupport.DataContainer.LocalTarget, dataObject.CoreObject);

            dataObject.SetValue("localport", currentFreeLocalPort.ToString());
        }

        /// <summary>
        /// Steps run in order: initial values, then links to the remote data object and target,
        /// then the address from the remote interface's node. That node is null when there is no
        /// remote interface.
        /// </summary>
        private IWizardDataObject CreateLocalDataObject(string name)
        {
            IWizardDataObject localStorage = CreateLocalUdtAndDataObject(name);
            Service.BlockService.SetDataObjectInitialValues(localStorage);

            IWizardDataContainer dataContainer = Service.EditorSupport.DataContainer;

            localStorage.UpdateLinks(
                dataContainer.DataObjectRemote,
                dataContainer.RemoteTarget);

            PropertyAdapterHandler.SetAddress(dataContainer.RemoteInterface?.Node, localStorage);

            return localStorage;
        }
    }
}
