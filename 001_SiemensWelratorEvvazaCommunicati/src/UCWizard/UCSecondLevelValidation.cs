/*
 * Validates the interface module chosen in the interface property and reports the result through
 * errorInfo and the adapter's icon state. For WizardListElementInterface values, checks run in a
 * fixed order, and the first one that decides fills errorInfo, calls Service.UpdateIconState and
 * returns. Configured (TCON_Configured) connections delegate the check to the local connection
 * point through an ACF method call. Values that pass every check go to base validation with
 * isLocal forced to true. Any other value type goes straight to the base with the caller's
 * isLocal.
 */
using System.Diagnostics.CodeAnalysis;
using Siemens.Welrator.Evvaza.Communications._BusinessLogic;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.HwConfiguration.Basics.Basics;
using Siemens.Welrator.HwConfiguration.Connections.Block.Base;
using Siemens.Welrator.Evvaza.Communications._Enums;
using Siemens.Welrator.Evvaza.Communications._Interfaces;
using Siemens.Welrator.Evvaza.Communications.WizardBase;
using Siemens.Welrator.Evvaza.Communications.WizardBase.ElementTypes;

namespace Siemens.Welrator.Evvaza.Communications.UCWizard {
    /// <summary> Second level validation for the UCService </summary>
    internal class UCSecondLevelValidation : WizardSecondLevelValidation {
        /// <summary>
        /// The service gives access to the data container, navigation, utilities and the
        /// connector's adapter utilities used below.
        /// </summary>
        internal UCSecondLevelValidation(ITService service) : base(service) {
        }

        /// <summary> special validation for the local/partner interface </summary>
        public override bool ValidateInterfaceModule(object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState, bool isLocal = true) {
            // FEATURE B01 : GenericProfinetOEM, Three states of Profinet connection
            if (propertyValue is WizardListElementInterface interfaceElement) {
                // A null node means no interface could be found; the configured and programmable
                // paths report it with different messages.
                ICoreObject value = interfaceElement.Node;

                IWizardDataObject dataObjectLocal = Service.EditorSupport.DataContainer.DataObjectLocal;
                if (dataObjectLocal?.DataManager != null && dataObjectLocal.DataManager.DbData is TCON_Configured) {
                    IConnInfo info = dataObjectLocal.GetConnInfo();
                    if (info == null)
                        // label connection is defined and not yet existing: no message
                    {
                        FillErrorInfo(errorInfo, string.Empty, ErrorState.Success);
                        Service.UpdateIconState(true, validationState);
                        return true;
                    }
                    // This check comes after the conn-info check, so a configured connection that
                    // does not exist yet passes even with no interface.
                    if (value == null) {
                        FillErrorInfo(errorInfo, "Msg_Interface_Empty", ErrorState.Error);
                        Service.UpdateIconState(false, validationState);
                        return false;
                    }
                    // CONHW_SERVICES_CONID / UC configuration part: check, whether the local interface is acceptable for the connection
                    IMethodData method = info.LocalConnPoint.EvvazaBasicsFacade.CreateMethodData();
                    // The interface is validated by the connection point through a
                    // PropertyAdapterValidateValue call, and its verdict is read back from the
                    // argument of the same name. Only a case-insensitive "FALSE" rejects; a failed
                    // call or any other result counts as success.
                    method.Name = "PropertyAdapterValidateValue";
                    method.Arguments.Add("InputValue", value);
                    method.Arguments.Add("CultureInfo", null);
                    method.Arguments.Add("ITypeDescriptorContext", null);
                    method.Arguments.Add("IErrorInfo", errorInfo);
                    method.Arguments.Add("IsSlv", false);
                    method.Arguments.Add("PropertyAdapterID", "SlvRemoteInterfaceHandler");
                    if (info.LocalConnPoint.AcfManager.BaseActions.CallMethod(method)) {
                        var validationResult = method.Arguments["PropertyAdapterValidateValue"].ToString();
                        if (!string.IsNullOrEmpty(validationResult) &&
                            (validationResult.ToUpper(System.Globalization.CultureInfo.InvariantCulture) == "FALSE")) {
                            FillErrorInfo(errorInfo, "Msg_LocalInterface_Invalid", ErrorState.Error);
                            Service.UpdateIconState(false, validationState);
                            return false;
                        }
                    }
                    FillErrorInfo(errorInfo, string.Empty, ErrorState.Success);
                    Service.UpdateIconState(true, validationState);
                    return true;
                }
                if (value == null) {
                    // The adapter utilities must be UCPropertyAdapterUtilities to learn the
                    // selected type. If they are not, the generic Msg_Target_Null error is
                    // reported.
                    var ucPropertyAdapterUtilities = Service.ConnectorService.WizardService.AdapterUtilities as UCPropertyAdapterUtilities;
                    if (ucPropertyAdapterUtilities == null) {
                        FillErrorInfo(errorInfo, "Msg_Target_Null", ErrorState.Error);
                        Service.UpdateIconState(false, validationState);
                        return false;
                    }
                    // The message follows AdapterSelectedConnType, which DependenciesProtocolType
                    // sets: FDL asks for a Profibus interface and every other type asks for an
                    // Ethernet one.
                    string messageId = ucPropertyAdapterUtilities.CurrUcPropertyAdapterHandler.AdapterSelectedConnType == WizardConnectionType.FDL
                                                                                                                         ? "Msg_ProfibusInterfaceNotAvailabel"
                                                                                                                                 : "Msg_EthernetInterfaceNotAvailabel";

                    FillErrorInfoConnBl(errorInfo, messageId, ErrorState.Error);
                    Service.UpdateIconState(false, validationState);
                    return false;
                }

                if (WizardAddressUtilitiesIp.IsInterfaceDeactivated(value)) {
                    // We need to warn user that this CPU interface is deactivated now.
                    IConnInfo info = null;
                    // Conn info is looked up only to fetch the localized deactivation text from
                    // the connection point.
                    if (dataObjectLocal != null) {
                        info = dataObjectLocal.GetConnInfo();
                    }
                    if (info != null) {
                        IMethodData method = info.LocalConnPoint.EvvazaBasicsFacade.CreateMethodData();
                        method.Name = "GetResourceStringId";
                        method.Arguments.Add("ResourceId", "Msg_InterfaceDeactivated");

                        // The resource string is written directly as the error description. If the
                        // call fails or errorInfo is null, nothing is reported and validation
                        // continues with the checks below.
                        if (info.LocalConnPoint.AcfManager.BaseActions.CallMethod(method) && errorInfo != null) {
                            var validationResult = method.Arguments["ResourceString"].ToString();
                            errorInfo.ErrorState = ErrorState.Error;
                            errorInfo.ErrorDescription = validationResult;
                            Service.UpdateIconState(false, validationState);
                            return false;
                        }
                    }
                    else {
                        // Without conn info, the error goes into errorInfo and the icon, while the
                        // method returns true.
                        FillErrorInfo(errorInfo, "Msg_InterfaceDeactivated", ErrorState.Error);
                        Service.UpdateIconState(false, validationState);
                        return true;
                    }
                }

                ICoreObject nodeCarrier = Service.Navigation.GetNodeCarrier(value);
                // The protocol checks apply only when the node's carrier is an interface CP and a
                // local data object exists.
                if (nodeCarrier != null && WizardUtilities.IsInterfaceCp(nodeCarrier) && Service.EditorSupport.DataContainer.DataObjectLocal != null) {
                    var protocolType =
                            (WizardConnectionType)Service.EditorSupport.DataContainer.DataObjectLocal.GetValue(
                                                                                                               "connectiontype");

                    // B01 : PG/OP communication and FDL connection can only by used with S7-1200
                    if ((protocolType == WizardConnectionType.FDL) && (WizardUtilities.GetNodeType(value) == 1)) {
                        // FDL on a node of type 1 is accepted at once and skips the remaining
                        // checks, including the base validation.
                        FillErrorInfo(errorInfo, string.Empty, ErrorState.Success);
                        Service.UpdateIconState(true, validationState);
                        return true;
                    }
                    // Without type-safe DB support, a CP interface is accepted only for ISOonTCP.
                    // Example: TCP on such a CPU fails with Msg_ProtocolType_Wrong.
                    if (!WizardUtilities.CpuSupportsTypeSafeDBs(Service.EditorSupport.DataContainer.LocalTarget) &&
                        protocolType != WizardConnectionType.ISOonTCP) // PG connection from NewCPU is possible
                    {
                        FillErrorInfo(errorInfo, "Msg_ProtocolType_Wrong", ErrorState.Error);
                        Service.UpdateIconState(false, validationState);
                        return false;
                    }
                }

                // The carrier's logical container, or null when there is no carrier, is passed to
                // both onboard-CP assignment checks.
                ICoreObject logicalTarget = null;
                if (nodeCarrier != null) {
                    logicalTarget = nodeCarrier.GetLinkedObject(Siemens.Automation.DomainModel.BaseDeviceItemData.LogicalContainer);
                }

                // Both assignment failures record an error in errorInfo and the icon but return
                // true.
                if (!Service.Utilities.IsOnboardCpAssignment(value, logicalTarget)) {
                    FillErrorInfoConnBl(errorInfo, "Msg_ConnectionLocalOnBoardCpAssigmentError", ErrorState.Error);
                    Service.UpdateIconState(false, validationState);
                    return true;
                }

                if (!Service.Utilities.IsOnboardCpAssignmentPcPlusWinAc(value, logicalTarget)) {
                    FillErrorInfoConnBl(errorInfo, "Msg_ConnectionLocalOnBoardCpAssigmentPcPlusWinAcError",
                                        ErrorState.Error);
                    Service.UpdateIconState(false, validationState);
                    return true;
                }

                // Every check passed; the base validation runs as a local interface regardless of
                // the caller's isLocal.
                return base.ValidateInterfaceModule(propertyValue, errorInfo, validationState, true);
            }

            // Values that are not interface list elements get only the base validation.
            return base.ValidateInterfaceModule(propertyValue, errorInfo, validationState, isLocal);
        }
    }
}
