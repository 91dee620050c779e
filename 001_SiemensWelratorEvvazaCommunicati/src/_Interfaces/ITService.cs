/*
 * Internal service contract that extends IService with per-wizard state: local and remote UDT
 * objects, the remote target, validation states, and connector, adapter, block and online helpers.
 * Its methods reset the service for a data block, initialize or set local and remote data objects,
 * and write or read the ID, CONNECT, ADDR and CONT parameters.
 */
using System;
using System.Collections.Generic;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.DomainServices;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.CommonServices;
using Siemens.Welrator.HwConfiguration.Application.UserInterface.Basics.Common.ImageProvider;
using Siemens.Welrator.HwConfiguration.Basics;
using Siemens.Welrator.Evvaza.Communications.WizardBase;
using Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport;
using Siemens.Welrator.Evvaza.Communications._Enums;
using Siemens.Welrator.Evvaza.Communications._Helpers;

namespace Siemens.Welrator.Evvaza.Communications._Interfaces
{
    internal interface ITService : IService, IDisposable
    {
        #region Properties

        WizardUtilities Utilities { get; }

        Dictionary<string, IPropertyAdapter> BasePropertyContainer { get; set; }

        ICoreObject LocalUdt { get; }

        ICoreObject RemoteUdt { get; }

        WizardControllerTarget RemoteTarget { get; set; }

        /// <summary>
        /// Property for PropertyAdapters and TreeNodeValidationManagers
        /// </summary>
        System.Collections.Generic.Dictionary<string, bool> ValidationStates { get; }

        WizardConnectorServiceBase ConnectorService { get; set; }

        WizardPropertyAdapterUtilities AdapterUtilities { get; }

        WizardBlockService BlockService { get; }

        bool IsTargetOnline(ICoreObject target);

        WizardOnlineHelper OnlineHelper { get; }

        #endregion Properties

        #region Methods


        /// <summary>
        /// The flag decides whether the remote partner is reset along with the rest.
        /// </summary>
        void ResetService(ICoreObject dataBlock, bool resetRemotePartner);

        /// <summary>
        /// Each side can be filled in two ways: Init from an ICoreObject data block, or Set from an
        /// IWizardDataObject.
        /// </summary>
        void InitLocalDataObject(ICoreObject dataBlock);

        void SetLocalDataObject(IWizardDataObject dataObject);

        void InitRemoteDataObject(ICoreObject dataBlock);

        void SetRemoteDataObject(IWizardDataObject dataObject);

        void SetParam_ID(int id);

        void SetParam_ID(string id);

        /// <summary>
        /// Unlike IPGService.GetParam_ID, the result is a WizardGetParamIdResult, which adds
        /// NumberNotVisible.
        /// </summary>
        WizardGetParamIdResult GetParam_ID(out ushort value);

        void SetParam_CONNECT(string value);

        string GetParam_CONNECT();

        /// <summary>
        /// ADDR has a setter but no matching getter, unlike CONNECT and CONT.
        /// </summary>
        void SetParam_ADDR(string value);

        void SetParam_CONT(string value);

        string GetParam_CONT();

        bool LocalUdtDBExists();

        IWizardPropertyAdapterBase GetDictionaryPropertyAdapter(string adapterName);

        void SetInterfaceFromDataObject(IWizardDataObject dataObject);

        #endregion Methods
    }
}
