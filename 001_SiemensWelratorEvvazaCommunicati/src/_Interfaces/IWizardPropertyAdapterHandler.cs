using System.ComponentModel;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Evvaza.Communications.WizardBase.ElementTypes;
using StandardValuesCollection = System.ComponentModel.TypeConverter.StandardValuesCollection;

namespace Siemens.Welrator.Evvaza.Communications._Interfaces
{
    /// <summary>
    /// Interface for wizard handling
    /// </summary>
    internal interface IWizardPropertyAdapterHandler
    {
        // Local connection parameters
        string GetLocalTarget(IWizardPropertyAdapterBase adapter);
        /// <summary>
        /// Returns object rather than a typed image, so callers cast or hand the value straight to
        /// the grid for display.
        /// </summary>
        object GetLocalTargetImage(IWizardPropertyAdapterBase adapter);

        WizardListElementInterface GetLocalInterface(IWizardPropertyAdapterBase adapter);
        /// <summary>
        /// The value arrives as object because the property grid passes the edited value untyped;
        /// implementers must accept whatever the interface list offered.
        /// </summary>
        void SetLocalInterface(IWizardPropertyAdapterBase adapter, object propertyValue);

        string GetConnectionIdLocal(IWizardPropertyAdapterBase adapter);
        void SetConnectionIdLocal(IWizardPropertyAdapterBase adapter, object propertyValue);

        string GetConnectionIdRemote(IWizardPropertyAdapterBase adapter);
        void SetConnectionIdRemote(IWizardPropertyAdapterBase adapter, object propertyValue);

        /// <summary>
        /// The ITypeDescriptorContext overloads feed type converters, so these lists are what the
        /// grid shows as the allowed drop-down choices.
        /// </summary>
        StandardValuesCollection GetLocalUdtList(ITypeDescriptorContext context);

        WizardListElementStorage GetLocalStorage(IWizardPropertyAdapterBase adapter);
        void SetLocalStorage(IWizardPropertyAdapterBase adapter, WizardListElementStorage propertyValue);

        string GetLocalPort(IWizardPropertyAdapterBase adapter);
        void SetLocalPort(IWizardPropertyAdapterBase adapter, object propertyValue);

        string GetLocalTsapAsc(IWizardPropertyAdapterBase adapter);
        void SetLocalTsapAsc(IWizardPropertyAdapterBase adapter, object propertyValue);

        object GetLocalTsapId(IWizardPropertyAdapterBase adapter);
        void SetLocalTsapId(IWizardPropertyAdapterBase adapter, object propertyValue);


        // Remote Connection Parameters
        WizardListElementTarget GetRemotePartner(IWizardPropertyAdapterBase adapter);
        /// <summary>
        /// Changing the partner can make the remote interface, address and storage values stale, so
        /// read those again after this call.
        /// </summary>
        void SetRemotePartner(IWizardPropertyAdapterBase adapter, object propertyValue);

        object GetRemoteTargetImage(IWizardPropertyAdapterBase adapter);

        WizardListElementInterface GetRemoteInterface(IWizardPropertyAdapterBase adapter);
        void SetRemoteInterface(IWizardPropertyAdapterBase adapter, object propertyValue);

        /// <summary>
        /// These overloads take only the descriptor context; the overloads taking an ICoreObject
        /// list interfaces for a given target instead.
        /// </summary>
        StandardValuesCollection GetLocalInterfaceList(ITypeDescriptorContext context);
        StandardValuesCollection GetRemoteInterfaceList(ITypeDescriptorContext context);

        string GetRemoteSubnet(IWizardPropertyAdapterBase adapter);
        string GetRemoteAddress(IWizardPropertyAdapterBase adapter);

        StandardValuesCollection GetRemoteUdtList(ITypeDescriptorContext context);

        string GetRemoteStorage(IWizardPropertyAdapterBase adapter);
        void SetRemoteStorage(IWizardPropertyAdapterBase adapter, object propertyValue);

        string GetRemotePort(IWizardPropertyAdapterBase adapter);
        void SetRemotePort(IWizardPropertyAdapterBase adapter, object propertyValue);

        /// <summary>
        /// The local TSAP getter returns string, while the remote one returns object, so callers
        /// must not assume the same type on both sides.
        /// </summary>
        object GetRemoteTsapAsc(IWizardPropertyAdapterBase adapter);
        void SetRemoteTsapAsc(IWizardPropertyAdapterBase adapter, object propertyValue);

        object GetRemoteTsapId(IWizardPropertyAdapterBase adapter);
        void SetRemoteTsapId(IWizardPropertyAdapterBase adapter, object propertyValue);

        StandardValuesCollection GetProtocolTypeList(ITypeDescriptorContext context);

        object GetLocalLSAP(IWizardPropertyAdapterBase adapter);
        void SetLocalLSAP(IWizardPropertyAdapterBase adapter, object propertyValue);

        object GetRemoteLSAP(IWizardPropertyAdapterBase adapter);
        void SetRemoteLSAP(IWizardPropertyAdapterBase adapter, object propertyValue);

        object GetActiveEstablishment(IWizardPropertyAdapterBase adapter);
        void SetActiveEstablishment(IWizardPropertyAdapterBase adapter, object propertyValue);

        object GetUseClusterIp(IWizardPropertyAdapterBase adapter);
        void SetUseClusterIp(IWizardPropertyAdapterBase adapter, object propertyValue);

        object GetUseClusterIpRemote(IWizardPropertyAdapterBase adapter);
        void SetUseClusterIpRemote(IWizardPropertyAdapterBase adapter, object propertyValue);

        /// <summary>
        /// Takes no arguments, so the address comes from state the handler already holds rather
        /// than from an edited value.
        /// </summary>
        void SetLocalAddress();
        /// <summary>
        /// Two overloads exist: one takes a whole data object, the other a single edited value from
        /// the adapter.
        /// </summary>
        void SetRemoteAddress(IWizardDataObject dataObject);
        void SetRemoteAddress(IWizardPropertyAdapterBase adapter, object propertyValue);

        void SetProtocolType(IWizardPropertyAdapterBase adapter, object propertyValue);

        StandardValuesCollection GetRemotePartnerList(ITypeDescriptorContext context);

        /// <summary>
        /// Gives the interface choices for an explicit target rather than the one implied by the
        /// context.
        /// </summary>
        StandardValuesCollection GetLocalInterfaceList(ICoreObject target, ITypeDescriptorContext context);
        StandardValuesCollection GetRemoteInterfaceList(ICoreObject target, ITypeDescriptorContext context);

        object GetLocalSubnetImage(IWizardPropertyAdapterBase adapter);
        /// <summary>
        /// Works from an interface list element directly, so it can serve both the local and the
        /// remote side.
        /// </summary>
        object GetSubnetImage(WizardListElementInterface interfaceListElement);

        object GetRemoteSubnetImage(IWizardPropertyAdapterBase adapter);

        object GetConnLineImage(IWizardPropertyAdapterBase adapter);

        object GetMuNoteWarningIcon(IWizardPropertyAdapterBase adapter);

        /// <summary>
        /// get local subnet name
        /// </summary>
        /// <param name="adapter">data adapter</param>
        /// <returns>local subnet name</returns>
        string GetLocalSubnet(IWizardPropertyAdapterBase adapter);

        /// <summary>
        /// get local address
        /// </summary>
        /// <param name="adapter">data adapter</param>
        /// <returns>local address</returns>
        string GetLocalAddress(IWizardPropertyAdapterBase adapter);

        /// <summary>
        /// get protocol type
        /// </summary>
        /// <param name="adapter">data adapter</param>
        /// <returns>protocol type</returns>
        object GetProtocolType(IWizardPropertyAdapterBase adapter);

        /// <summary>
        /// Get status of connection table
        /// </summary>
        /// <param name="adapter">data adapter</param>
        /// <returns>Status of connection table</returns>
        object GetConnTableStatus(IWizardPropertyAdapterBase adapter);

        /// <summary>
        /// Get connection storage label
        /// </summary>
        /// <returns>Connection storage label</returns>
        object GetConnectionStorageLabel(IWizardPropertyAdapterBase adapter);

        StandardValuesCollection GetConfigurationModeList(ITypeDescriptorContext context);
        WizardListElementConfigurationMode GetConfigurationMode(IWizardPropertyAdapterBase adapter);
        void SetConfigurationMode(IWizardPropertyAdapterBase adapter, WizardListElementConfigurationMode propertyValue);
        /// <summary>
        /// Called when a data block member changes so the wizard can take up the new value;
        /// newValue arrives as a string.
        /// </summary>
        void OnDbMemberChanged(string csParent, PlcLanguages.Public.BlockInterface.IMember member, string propertyName, string newValue);
        void OnPropertyPageSupportPropertyChanged(string propertyName, Lang.IdentManager.DOLExternal.Ident.IIdent newIdent);
        /// <summary>
        /// idOfInterest names the object to watch; notifications for other objects can be ignored.
        /// </summary>
        void OnLocalBlockConnectionPointDataChanged(object sender, Welrator.Evvaza.Communications.NotificationService.NotificationEventArgs eventArgs, ObjectId idOfInterest);
        /// <summary>
        /// The remote counterpart of the local handler; it uses the same arguments, with
        /// idOfInterest naming the remote object.
        /// </summary>
        void OnRemoteBlockConnectionPointDataChanged(object sender, Welrator.Evvaza.Communications.NotificationService.NotificationEventArgs eventArgs, ObjectId idOfInterest);
    }
}
