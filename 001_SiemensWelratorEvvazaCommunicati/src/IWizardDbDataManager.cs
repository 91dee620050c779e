/*
 * Contract for reading and writing the parameters of a wizard DB: current values by name, array
 * index or child member, flags and type for the kind of DB, and the three Taddr setters.
 */
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Evvaza.Communications._BusinessLogic;

namespace Siemens.Welrator.Evvaza.Communications
{
    internal interface IWizardDbDataManager
    {
        ICoreObject CoreObject { get; }
        DbDataItems DbData { get; }
        string SubType { get; }
        bool IsGlobalDb { get; }
        bool IsTypeSafeDb { get; }
        DataLayerPartner DbDataLayerPartner { get; }
        IWizardDataObject DataObject { get; }
        /// <summary>
        /// The three overloads narrow the lookup step by step: first the name, then an array index,
        /// then a child name with its own array index.
        /// </summary>
        string GetCurrentValue(string parameterName);
        string GetCurrentValue(string parameterName, int arrayIndex);
        string GetCurrentValue(string parameterName, string childName, int arrayIndex, int childArrayIndex);
        bool SetCurrentValue(string name, int arrayIndex, string value);
        bool SetCurrentMemberValue(string name, string childName, int arrayIndex, int childArrayIndex, string value);
        bool SetCurrentValue(string name, string childName, int arrayIndex, int childArrayIndex, string value);
        void SetTaddrAddress();
        void SetTaddrRemotePort();
        void SetTaddrValues();
        WizardDbType DbType { get; }
    }
}
