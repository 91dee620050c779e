using Siemens.Welrator.Evvaza.Communications._Enums;

namespace Siemens.Welrator.Evvaza.Communications._Interfaces
{
    /// <summary>
    /// Enum converter service interface for connection types
    /// between different connection layers
    /// </summary>
    internal interface IWizardTypeConverterConnectionType
    {
        /// <summary>
        /// converts a connection type from a technology layer type into a device layer type
        /// </summary>
        /// <param name="sourceType">source type</param>
        /// <returns>converted type</returns>
        WizardConnectionType ConvertToDbType(WizardConnectionType sourceType);
        
        /// <summary>
        /// converts a connection type from a device layer type into a technology layer type
        /// </summary>
        /// <param name="sourceType">source type</param>
        /// <returns>converted type</returns>
        WizardConnectionType ConvertToBlType(WizardConnectionType sourceType);

        /// <summary>
        /// converts a connection type from a device layer type into a technology layer type
        /// </summary>
        /// <param name="sourceType">source type</param>
        /// <returns>converted type</returns>
        WizardConnectionType ConvertToBlType(byte sourceType);

        /// <summary>
        /// converts a connection type from a device layer type into a technology layer type
        /// </summary>
        /// <param name="sourceType">source type</param>
        /// <returns>converted type</returns>
        WizardConnectionType ConvertToBlType(string sourceType);
    }
}
