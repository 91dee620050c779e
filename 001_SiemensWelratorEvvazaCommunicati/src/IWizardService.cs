/*
 * Declares what a wizard service offers its callers: shared helpers (facade, utilities, images,
 * resources, navigation, settings, block, connector, icon and online services), local and remote
 * UDTs and data objects, and get/set calls for the ID, ADDR, CONNECT and CONT parameters. It holds
 * only signatures, so all behavior comes from the implementing class.
 */
using System;
using System.Collections.Generic;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.CommonServices;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Evvaza.Communications._Helpers;
using Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport;
using Siemens.Welrator.Evvaza.Communications._Enums;
using Siemens.Welrator.HwConfiguration.Application.UserInterface.Basics.Common.ImageProvider;
using Siemens.Welrator.HwConfiguration.Basics.Basics;
using Siemens.Welrator.HwConfiguration.Connections.Block.Base;
using Siemens.Welrator.Evvaza.Communications.WizardBase;

namespace Siemens.Welrator.Evvaza.Communications
{
    internal interface IWizardService : Siemens.Welrator.Evvaza.Communications._Interfaces.ITService
    {
        IEvvazaBasicsFacade EvvazaBasicsFacade { get; }
        WizardUtilities Utilities { get; }
        IImageProvider ImageProvider { get; }
        WizardResourceManager ResourceManager { get; }
        WizardNavigation Navigation { get; }
        WizardSettingsService SettingsService { get; }
        /// <summary>
        /// Both this dictionary and ValidationStates have setters, so a caller can replace the
        /// whole dictionary, not just change its entries.
        /// </summary>
        Dictionary<String, IPropertyAdapter> BasePropertyContainer { get; set; }
        WizardBlockService BlockService { get; }
        WizardPropertyAdapterUtilities AdapterUtilities { get; }
        ICoreObject LocalUdt { get; }
        ICoreObject RemoteUdt { get; }
        WizardControllerTarget RemoteTarget { get; set; }
        IWizardPropertyPageSupport PropertyPageSupport { get; }
        EditorSupportBase EditorSupport { get; set; }
        void SetLocalDataObject(IWizardDataObject dataObject);
        void InitRemoteDataObject(ICoreObject dataBlock);
        void SetRemoteDataObject(IWizardDataObject dataObject);
        void UpdateIconState(Boolean validationState, IPropertyAdapter propertyAdapter);
        /// <summary>
        /// The ID can be set from an int or a String, but GetParam_ID returns it as a UInt16, so
        /// any ID read through it lies between 0 and 65535.
        /// </summary>
        void SetParam_ID(int id);
        void SetParam_ID(String id);
        /// <summary>
        /// CheckSettingIdRange and GetParam_ID both report their outcome as a
        /// WizardGetParamIdResult rather than a Boolean or an exception.
        /// </summary>
        WizardGetParamIdResult CheckSettingIdRange(String iecplString);
        WizardGetParamIdResult GetParam_ID(out UInt16 value);
        void SetParam_ADDR(String value);
        void SetParam_CONNECT(String value);
        WizardConnectorServiceBase ConnectorService { get; set; }
        String GetParam_CONNECT();
        void SetParam_CONT(String value);
        String GetParam_CONT();
        void SetInterfaceFromDataObject(IWizardDataObject dataObject);
        Boolean LocalUdtDBExists();
        WizardOnlineHelper OnlineHelper { get; }
        Boolean IsTargetOnline(ICoreObject target);
        /// <summary>
        /// Returns a Boolean and passes the connection info back through the out parameter.
        /// </summary>
        Boolean GetConnInfo(out IConnInfo connInfo);
        IconService IconService { get; }
        Dictionary<String, Boolean> ValidationStates { get; set; }
        IDictionary<string, String> GetSupportedConnTypes();
        IWizardPropertyAdapterBase GetDictionaryPropertyAdapter(String adapterName);
    }
}
