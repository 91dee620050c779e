/*
 * Shared base for the wizard's connection strategies. It gets the ITService from the property
 * adapter handler once, at construction, and offers helpers that subclasses call when they need a
 * new local UDT. The connection type for a new UDT comes from a given connection point if there is
 * one. Otherwise it comes from the data container, whose type is first filled in if it is still
 * Unknown.
 */
using Siemens.Welrator.Evvaza.Communications._BusinessLogic;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.HwConfiguration.Connections.Block.Base;
using Siemens.Welrator.Evvaza.Communications._Enums;
using Siemens.Welrator.Evvaza.Communications._Interfaces;
using System;

namespace Siemens.Welrator.Evvaza.Communications.WizardBase.ConfigurationStrategy
{
    internal class BaseConnectionStrategy
    {
        protected ITService Service { get; }

        protected WizardPropertyAdapterHandler PropertyAdapterHandler { get; }

        protected BaseConnectionStrategy(WizardPropertyAdapterHandler propertyAdapterHandler)
        {
            PropertyAdapterHandler = propertyAdapterHandler;
            // The handler must implement IServiceProvider, or this cast throws. If the returned
            // service is not an ITService, the as-cast leaves Service null, and every member that
            // uses it throws on first use.
            Service = ((IServiceProvider)PropertyAdapterHandler).GetService(typeof(ITService)) as ITService;
        }

        /// <summary>
        /// Writes a connection type into the data container only while the type is Unknown, so a
        /// type that was already chosen is never overwritten.
        /// </summary>
        protected void SetAppropriateProtocolTypeIfUnknown()
        {
            if (Service.EditorSupport.DataContainer.ConnectionType != WizardConnectionType.Unknown)
            {
                return;
            }

            WizardConnectionType wizardConnectionType = Service.BlockService.DetermineProtocolTypeForConfiguration();

            if (wizardConnectionType == WizardConnectionType.Unknown)
            {
                // Example: if the block service cannot decide either and returns Unknown, TCP is
                // stored, so after this method the container type is never Unknown.
                wizardConnectionType = WizardConnectionType.TCP;
            }

            Service.EditorSupport.DataContainer.ConnectionType = wizardConnectionType;
        }

        protected IWizardDataObject CreateLocalUdtAndDataObject(string name)
        {
            return CreateLocalUdtAndDataObject(name, null);
        }

        protected IWizardDataObject CreateLocalUdtAndDataObject(string name, ICoreObject connPoint)
        {
            WizardConnectionType type = GetNeededConnectionTypeForNewUdt(connPoint);
            ICoreObject createdUdt = Service.BlockService.CreateLocalUdtDb(name, type);

            return connPoint != null
                ? WizardDataObject.CreateDataObject(Service, createdUdt, DataLayerPartner.Local, connPoint, true)
                : WizardDataObject.CreateDataObject(Service, createdUdt, DataLayerPartner.Local, true);
        }

        /// <summary>
        /// With no connection point, the container's type is used after it has been made known.
        /// With a connection point, the type is converted from the name in that point's connection
        /// info.
        /// </summary>
        private WizardConnectionType GetNeededConnectionTypeForNewUdt(ICoreObject connPoint)
        {
            if (connPoint == null)
            {
                SetAppropriateProtocolTypeIfUnknown();
                return Service.EditorSupport.DataContainer.ConnectionType;
            }

            return WizardTypeConverterConnectionType.ConvertToWizardConnectionType(
                Service.Utilities.ConnectionService.GetConnInfoForConnPoint(connPoint).ConnNameVersion.Name);
        }
    }
}
