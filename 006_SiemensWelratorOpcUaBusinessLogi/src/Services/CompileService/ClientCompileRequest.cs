/*
 * Compiles OPC UA client configuration objects. It takes the objects listed in the compile data
 * or, when that list is empty, collects them by following the OpcUaConfigurationGuid attribute on
 * data blocks reached from the command's folders, program units and data blocks. For each client
 * configuration it checks the server address, the user name and the client certificate against the
 * chosen security policy, and logs each finding to the feedback context under that object's
 * message cell. It then asks the block service to regenerate the configuration data block. Only a
 * failed or throwing block update makes the run return ERROR; validation findings are logged but
 * leave the result OK.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.Extensions;
using Siemens.Automation.Basics.Goto;
using Siemens.Automation.Basics.Utilities;
using Siemens.Automation.CommonServices;
using Siemens.Automation.DomainModel;
using Siemens.Automation.DomainServices;
using Siemens.Automation.DomainServices.ProgUnit;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.HwConfiguration.Basics.Basics;
using Siemens.Welrator.HwConfiguration.Basics.Basics.Actions;
using Siemens.Welrator.Lang.Model.Blocks;
using Siemens.Welrator.Lang.Model.ProgUnit;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Wrapper.Spl;
using Siemens.Welrator.OpcUa.Model;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services.CompileService
{
    /// <summary>
    /// Compile request for OPC UA client configurations. It uses m_CompileData, m_OpcUaService,
    /// m_MessagePathFactory, m_Command and m_WorkingContext, which it inherits from CompileRequest.
    /// </summary>
    internal class ClientCompileRequest : CompileRequest
    {
        public ClientCompileRequest(IWorkingContext workingContext, IOpcUaService opcUaService) : base(workingContext, opcUaService)
        {
        }

        /// <summary>
        /// Returns ERROR if any client object's block update reports failure or throws, otherwise
        /// OK. Objects of another type, or whose handler is not a client handler, are skipped
        /// without changing the result.
        /// </summary>
        protected override CompileReturnValue CompileData()
        {
            bool hasErrorOccurred = false;

            // Pull objects to compile from command or pass them through
            var objectsToCompile = m_CompileData.ObjectsToCompile.Any()
                ? m_CompileData.ObjectsToCompile
                : FindObjectsToCompileInCommandObjects();

            foreach (var objectToCompile in objectsToCompile) // find client object
            {
                // Non-client objects are skipped before any data handler is requested, so there is
                // nothing to dispose for them.
                if (!objectToCompile.IsTypeOf(typeof (OpcUaClientConfigurationData)))
                {
                    continue;
                }
                // The handler is looked up by the object's id string. If it is not a client
                // configuration handler, neither validation nor the block update runs, but the
                // handler is still disposed at the end of the iteration.
                var dataHandler = m_OpcUaService.GetDataHandler(objectToCompile.Id.ToString());
                var clientConfigurationDataHandler = dataHandler as IClientConfigurationDataHandler;
                if (null != clientConfigurationDataHandler)
                {
                    var clientInterfaceProperties =
                        clientConfigurationDataHandler.GetClientInterfaceProperties();

                    var validationService = m_OpcUaService.ServiceFactory.GetService<IOpcUaClientInterfaceValidationService>();
                    var navigableCoreObject = objectToCompile as IBrowsable;
                    // Every message about this object is logged against this one message cell, so
                    // all of its findings are grouped together.
                    var messageCell = m_MessagePathFactory.GetMessageCell(navigableCoreObject);
                    // When the handler returns no interface properties, all validation is skipped,
                    // but the block update below still runs.
                    if (null != clientInterfaceProperties)
                    {
                        // The address is validated together with the configuration core object id.
                        // Result values other than the three handled below log nothing.
                        var errorTypeIPAddressValidation =
                            validationService.ValidateServerAddress(clientInterfaceProperties.DNSServerAddress, clientConfigurationDataHandler.GetConfigurationCoreObjectId());
                        switch (errorTypeIPAddressValidation)
                        {
                            case ErrorTypeIPAddressValidation.InvalidAddress:
                                m_MessagePathFactory.FeedbackContext.Log("Welrator.OpcUa.Feedback",
                                    "ClientError_InvalidServerAddress", m_MessagePathFactory.DisplayStrategy,
                                    new MessageCellParameters(null, string.Empty), null, messageCell);
                                break;
                            case ErrorTypeIPAddressValidation.UnreachableServerAddress:
                                m_MessagePathFactory.FeedbackContext.Log("Welrator.OpcUa.Feedback",
                                    "ClientError_UnreachableServerAddress",
                                    m_MessagePathFactory.DisplayStrategy, new MessageCellParameters(null, string.Empty), null,
                                    messageCell);
                                break;
                            case ErrorTypeIPAddressValidation.AddressExceedsMaxLength:
                                m_MessagePathFactory.FeedbackContext.Log("Welrator.OpcUa.Feedback",
                                    "ClientError_ServerAddressExceedsMaxLength",
                                    m_MessagePathFactory.DisplayStrategy, new MessageCellParameters(null, string.Empty), null,
                                    messageCell);
                                break;
                        }

                        // The navigator opens the client properties at the UserName property, so
                        // the logged message can take the user straight to the field at fault.
                        var navigatorData = new StandardLocationNavigatorData
                                                {
                                                    CommandObjects = new ArrayList {objectToCompile},
                                                    CommandId = "OpcUa.ShowClientProperties",
                                                    CommandArguments = new NameObjectCollection()
                                                };
                        navigatorData.CommandArguments.Add("PropertyId", "UserName");
                        // The user name is judged together with the identity token type. A false
                        // result logs ClientError_EmptyUserName with a link to the UserName
                        // property.
                        if (!validationService.ValidateUserName(
                            clientInterfaceProperties.UserName,
                            clientInterfaceProperties.UserIdentityTokenType))
                        {
                            var locationNavigator = StandardLocationNavigator.Create(navigatorData);
                            m_MessagePathFactory.FeedbackContext.Log("Welrator.OpcUa.Feedback",
                                "ClientError_EmptyUserName", m_MessagePathFactory.DisplayStrategy,
                                new MessageCellParameters(locationNavigator), null, messageCell);
                        }

                        X509Certificate2 x509Certificate2 = null;
                        // CertificateId is cast to uint and later passed as the certificateID
                        // argument. A value of 0 is treated as no certificate assigned.
                        var certificateId = (uint) clientInterfaceProperties.CertificateId;
                        var logged = false;
                        // Without a certificate, only UASP_None passes; every other policy logs
                        // ClientError_CertificateRequired. For example, certificateId 0 with
                        // Basic256Sha256 logs the error, while certificateId 0 with UASP_None logs
                        // nothing.
                        if (certificateId == 0)
                        {
                            if (clientInterfaceProperties.SecurityPolicy != UASecurityPolicy.UASP_None)
                            {
                                navigatorData = new StandardLocationNavigatorData();
                                navigatorData.CommandObjects = new ArrayList {objectToCompile};
                                navigatorData.CommandId = "OpcUa.ShowClientProperties";
                                navigatorData.CommandArguments = new NameObjectCollection();
                                navigatorData.CommandArguments.Add("PropertyId", "ClientCertificate");
                                var locationNavigator = StandardLocationNavigator.Create(navigatorData);
                                m_MessagePathFactory.FeedbackContext.Log(
                                    "Welrator.OpcUa.Feedback",
                                    "ClientError_CertificateRequired",
                                    m_MessagePathFactory.DisplayStrategy,
                                    new MessageCellParameters(
                                        locationNavigator), null, messageCell);
                            }
                        }
                        else
                        {
                            var dlcManagerService = m_WorkingContext?.DlcManager;
                            var navService = m_OpcUaService.ServiceFactory.GetService<IObjectFrameNavigationService>();
                            // Resolves the configuration core object from objectToCompile's id
                            // through the navigation service. A null at any step of this chain
                            // leaves configCoreObject null, which skips the whole certificate
                            // check.
                            var configCoreObject = navService?.LookupCoreObject(objectToCompile.Id.ToString())?.GetTarget();

                            // Starts true so that no encryption mismatch is reported when the
                            // configuration object (or the facade that gives it) can't be found or no
                            // user is logged in; the certificate is only checked after both succeed.
                            var securityPolicyCheck = true;
                            if (configCoreObject != null)
                            {
                                // The facade is loaded by its type name through the DLC manager.
                                // GetConfigObject maps the core object to a config object, whose
                                // BaseActions run the two generic methods below.
                                IEvvazaBasicsFacade facade = dlcManagerService.Load("Siemens.Welrator.HwConfiguration.Basics.Basics.EvvazaBasicsFacade") as IEvvazaBasicsFacade;
                                IConfigObject _evvazaTarget = facade?.GetConfigObject(configCoreObject);

                                if (_evvazaTarget != null)
                                {
                                    var isUserLoggedInMethodData =
                                        _evvazaTarget.ConfigObject.EvvazaBasicsFacade.CreateMethodData();
                                    isUserLoggedInMethodData.Name = "GenericMethodIsUserLoggedIn";
                                    // If the IsUserLoggedIn call fails, logged stays false and the
                                    // certificate is not fetched or checked.
                                    if (_evvazaTarget.BaseActions.CallMethod(isUserLoggedInMethodData))
                                    {
                                        logged = (bool) isUserLoggedInMethodData.ReturnValue;
                                    }

                                    if (logged)
                                    {
                                        // Asks for the certificate with the given id, including
                                        // its private key. Only the signature algorithm of the
                                        // result is used afterwards.
                                        IMethodData callMethodData = _evvazaTarget.ConfigObject.EvvazaBasicsFacade.CreateMethodData();
                                        callMethodData.Name = "GetCertificateById";
                                        callMethodData.Arguments["certificateID"] = certificateId;
                                        callMethodData.Arguments["includePrivateKey"] = true;
                                        // If the call fails or does not return an
                                        // X509Certificate2, x509Certificate2 stays null.
                                        // signatureAlgorithm then becomes null and fails every RSA
                                        // comparison below.
                                        if (_evvazaTarget.BaseActions.CallMethod(callMethodData))
                                        {
                                            x509Certificate2 = callMethodData.ReturnValue as X509Certificate2;
                                        }

                                        // Worked example: a certificate signed with sha1RSA passes
                                        // under Basic256 but fails under Basic256Sha256. A missing
                                        // certificate (null algorithm) fails under all three RSA
                                        // policies.
                                        var signatureAlgorithm = x509Certificate2?.SignatureAlgorithm.FriendlyName;
                                        // Any policy not listed here leaves securityPolicyCheck at
                                        // its initial true, so no mismatch is reported for it.
                                        switch (clientInterfaceProperties.SecurityPolicy)
                                        {
                                            case UASecurityPolicy.UASP_None:
                                                securityPolicyCheck = true;
                                                break;
                                            case UASecurityPolicy.UASP_Basic128Rsa15:
                                            case UASecurityPolicy.UASP_Basic256:
                                                securityPolicyCheck = signatureAlgorithm == "sha1RSA" || signatureAlgorithm == "sha256RSA";
                                                break;
                                            case UASecurityPolicy.UASP_Basic256Sha256:
                                                securityPolicyCheck = signatureAlgorithm == "sha256RSA";
                                                break;
                                        }
                                        // A mismatch links to the ClientCertificate property, as
                                        // the certificate-required message does.
                                        if (!securityPolicyCheck)
                                        {
                                            navigatorData = new StandardLocationNavigatorData();
                                            navigatorData.CommandObjects = new ArrayList { objectToCompile };
                                            navigatorData.CommandId = "OpcUa.ShowClientProperties";
                                            navigatorData.CommandArguments = new NameObjectCollection();
                                            navigatorData.CommandArguments.Add("PropertyId", "ClientCertificate");
                                            var locationNavigator = StandardLocationNavigator.Create(navigatorData);

                                            m_MessagePathFactory.FeedbackContext.Log("Welrator.OpcUa.Feedback",
                                                "ClientError_EncryptionMismatch",
                                                m_MessagePathFactory.DisplayStrategy, new MessageCellParameters(locationNavigator),
                                                null, messageCell);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // The block update runs for every client handler, whatever the validation
                    // above found.
                    var service = m_OpcUaService.ServiceFactory.GetService<IOpcUaBlockService>();
                    try
                    {
                        List<CompileError> compileErrors;
                        // RebuildAllForced() is passed in to request a full rebuild. On a false
                        // return, each CompileError is logged with its own feedback id, navigation
                        // info and message.
                        if (!service.UpdateConfigurationDataBlock(clientConfigurationDataHandler, m_MessagePathFactory,
                            out compileErrors, RebuildAllForced()))
                        {
                            hasErrorOccurred = true;
                            foreach (var error in compileErrors)
                            {
                                m_MessagePathFactory.FeedbackContext.Log("Welrator.OpcUa.Feedback",
                                    error.FeedbackId, m_MessagePathFactory.DisplayStrategy,
                                    new MessageCellParameters(error.NavInfo, string.Empty, false, error.Message),
                                    null, messageCell);
                            }
                        }
                    }
                    catch (Exception exception)
                    {
                        // An exception from the block update is logged as
                        // ClientError_CompileGeneral with its message. The loop then goes on to
                        // the next object instead of stopping the compile.
                        hasErrorOccurred = true;
                        m_MessagePathFactory.FeedbackContext.Log("Welrator.OpcUa.Feedback",
                            "ClientError_CompileGeneral", m_MessagePathFactory.DisplayStrategy,
                            new MessageCellParameters(null, string.Empty, false, exception.Message), null,
                            messageCell);
                    }
                }

                (dataHandler as IDisposable)?.Dispose();
            }

            // A client object whose block update succeeds adds nothing here, so a run with only
            // validation messages still returns OK.
            return hasErrorOccurred ? CompileReturnValue.ERROR : CompileReturnValue.OK;
        }

        /// <summary>
        /// Asks the nav service for linked OpceUaConfigurationGuids, retrieves the CoreObjects for which
        /// one or more OpcUaClient has a direct reference to.
        /// </summary>
        private IList<ICoreObject> FindObjectsToCompileInCommandObjects()
        {
            // The Contains check below means a configuration referenced by several data blocks is
            // compiled once, in the order it was first found.
            List<ICoreObject> objectsToCompile = new List<ICoreObject>();
            var navigationService =
                m_OpcUaService.ServiceFactory.GetService<IObjectFrameNavigationService>();
            // Only command objects that are ICoreObject are considered. Anything other than a
            // folder, data block or unit is skipped by the continue below.
            foreach (var commandObject in m_Command.CommandObjects.OfType<ICoreObject>())
            {
                List<ICoreObject> dataBlocks = new List<ICoreObject>();
                // A software units folder gathers data blocks from every unit its target's unit
                // container returns. Any other folder is walked recursively through its children.
                if (commandObject.IsTypeOf(FolderData.FullName))
                {
                    if (IsSoftwareUnitsFolder(commandObject))
                    {
                        var folderTargetData = commandObject.GetTarget();
                        IUnitContainer unitContainer = null;
                        // The == true comparison also covers a null folder target, in which case
                        // no units are read.
                        if (folderTargetData?.TryGetService(out unitContainer)==true)
                        {
                            foreach (var progUnit in unitContainer.GetUnits(true))
                            {
                                dataBlocks.AddRange(GetAllDataBlocksFromProgUnit(progUnit));
                            }
                        }
                    }
                    else
                    {
                        GetAllDataBlocksFromFolder(commandObject, ref dataBlocks);
                    }

                }
                else if (commandObject.IsTypeOf(DataBlockData.FullName))
                {
                    // A data block selected directly is checked for its own configuration
                    // reference.
                    dataBlocks.Add(commandObject);
                }
                else if (commandObject.IsTypeOf(UnitData.FullName))
                {
                    // A program unit contributes the data blocks among its code elements, if the
                    // object can supply the IUnit service.
                    IUnit progUnit;
                    if (commandObject.TryGetService(out progUnit))
                    {
                        dataBlocks.AddRange(GetAllDataBlocksFromProgUnit(progUnit));
                    }
                }
                else
                {
                    continue;
                }

                dataBlocks.ForEach(db =>
                {
                    // The reference is read from the expando attribute set. A data block without
                    // the attribute, or with an empty value, contributes nothing.
                    var confRef =
                        (db.GetAttributeSet(typeof(IExpandoInformationData)) as IGenericAttributeSet)?.GetAttribute(
                            "OpcUaConfigurationGuid") as string;
                    if (string.IsNullOrEmpty(confRef))
                    {
                        return;
                    }

                    // The string is parsed as a Guid and resolved to a core object. A lookup that
                    // returns null is ignored.
                    var refObject = navigationService.LookupCoreObject(new Guid(confRef));

                    if (refObject != null && !objectsToCompile.Contains(refObject))
                    {
                        objectsToCompile.Add(refObject);
                    }
                });
            }

            return objectsToCompile;
        }

        /// <summary>
        /// True only for a folder whose core attributes have the Subtype "ProgramUnitsFolder". The
        /// attribute set is cast directly to ICoreAttributes.
        /// </summary>
        private static bool IsSoftwareUnitsFolder(ICoreObject objectToTest)
        {
            return objectToTest.IsTypeOf(FolderData.FullName)
                   && ((ICoreAttributes) objectToTest.GetAttributeSet(typeof (ICoreAttributes))).Subtype ==
                   "ProgramUnitsFolder";
        }

        /// <summary>
        /// Maps each code element to its core object and keeps those whose object type full name
        /// exactly equals DataBlockData.FullName, rather than using IsTypeOf. The query runs when
        /// AddRange enumerates it.
        /// </summary>
        private IEnumerable<ICoreObject> GetAllDataBlocksFromProgUnit(IUnit progUnit)
        {
            return progUnit.GetCodeElements().Select(uce =>
            {
                return uce.GetService<ICoreObject>();
            }).Where(co => co.GetObjectType().FullName == DataBlockData.FullName);
        }

        /// <summary>
        /// Depth-first walk that appends data blocks to the caller's list in the order
        /// GetLinkedObjects yields the children. Children that are neither data blocks nor folders
        /// are ignored. For example, a folder holding DB1 and a subfolder with DB2 yields [DB1,
        /// DB2].
        /// </summary>
        private void GetAllDataBlocksFromFolder(ICoreObject folderData, ref List<ICoreObject> dataBlocks)
        {
            // A null folder adds nothing, which also ends the recursion safely.
            if (folderData == null) return;
            foreach (var coreObject in folderData.GetLinkedObjects(FolderData.Children).OfType<ICoreObject>())
            {
                if (coreObject.IsTypeOf(DataBlockData.FullName))
                {
                    dataBlocks.Add(coreObject);
                }
                else if (coreObject.IsTypeOf(FolderData.FullName))
                {
                    GetAllDataBlocksFromFolder(coreObject, ref dataBlocks);
                }
            }
        }
    }
}
