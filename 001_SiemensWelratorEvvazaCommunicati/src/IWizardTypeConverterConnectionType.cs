using Siemens.Welrator.Evvaza.Communications._Enums;

namespace Siemens.Welrator.Evvaza.Communications
{
    /// <summary>Converts between the wizard's connection types and a DB's numbering of them.</summary>
    internal interface IWizardTypeConverterConnectionType
    {
        WizardConnectionType ConvertToBlType(byte dbConnectionType);

        WizardConnectionType ConvertToBlType(string connectionName);

        WizardConnectionType ConvertToDbType(WizardConnectionType connectionType);
    }
}
