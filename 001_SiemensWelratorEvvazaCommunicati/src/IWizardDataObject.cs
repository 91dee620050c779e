/*
 * Contract for the wizard's view of one connection DB: its core object, connection point and data
 * manager, flags for the kind of DB, values read and written by name (object-typed or generic),
 * and links to the remote side.
 */
using Siemens.Welrator.Evvaza.Communications._BusinessLogic;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.HwConfiguration.Connections.Block.Base;
using Siemens.Welrator.Evvaza.Communications.WizardBase;

namespace Siemens.Welrator.Evvaza.Communications
{
    internal interface IWizardDataObject
    {
        bool IsConfiguredConnectionDb { get; }
        ICoreObject CoreObject { get; }
        ICoreObject ConnPoint { get; }
        IWizardDbDataManager DataManager { get; }
        bool IsTypeSafeDb { get; }
        DataLayerPartner DbDataLayerPartner { get; }
        IConnInfo GetConnInfo();
        /// <summary>
        /// Two overloads set the configured connection point, one from the point object itself and
        /// one from its connection info.
        /// </summary>
        void SetConfiguredConnPoint(ICoreObject connPoint);
        void SetConfiguredConnPoint(IConnInfo connInfo);
        string GetDbSubType();
        object GetValue(string valueName);
        void SetValue(string valueName, object value);
        /// <summary>
        /// Generic counterparts of the object-typed GetValue and SetValue above, keyed by the same
        /// value name.
        /// </summary>
        T GetValue<T>(string valueName);
        void SetValue<T>(string valueName, T value);
        void ClearValueCache();
        WizardBase.ElementTypes.WizardListElementInterface GetLocalInterface();
        ICoreObject GetRemoteUdt();
        WizardControllerTarget GetRemoteTarget();
        void UpdateLinks(IWizardDataObject remoteDataObject, WizardControllerTarget target);
        bool IsGlobalDb { get; }
    }
}
