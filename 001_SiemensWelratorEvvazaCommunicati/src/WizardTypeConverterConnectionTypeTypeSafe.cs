/*
 * For the type-safe DBs, TCP and ISO on TCP are stored under the TCP1500 and ISOonTCP1500 codes.
 * Reading maps them back, writing maps to them, and every other type passes unchanged.
 */
using Siemens.Welrator.Evvaza.Communications._Enums;

namespace Siemens.Welrator.Evvaza.Communications
{
    /// <summary>
    /// The connection-type numbering of the type-safe DBs (TCON_IP_v4, TCON_IP_RFC): TCP and ISO on TCP
    /// carry their lower codes there.
    /// </summary>
    internal class WizardTypeConverterConnectionTypeTypeSafe : WizardTypeConverterConnectionType
    {
        public override WizardConnectionType ConvertToBlType(byte dbConnectionType)
        {
            switch ((WizardConnectionType)dbConnectionType)
            {
                // Both stored 1500 codes read as their plain wizard types, so callers see one TCP
                // and one ISO on TCP whatever the DB kind.
                case WizardConnectionType.TCP1500:
                    return WizardConnectionType.TCP;
                case WizardConnectionType.ISOonTCP1500:
                    return WizardConnectionType.ISOonTCP;
                default:
                    return base.ConvertToBlType(dbConnectionType);
            }
        }

        /// <summary>
        /// This is the inverse of ConvertToBlType here, so TCP becomes TCP1500 and reads back as
        /// TCP.
        /// </summary>
        public override WizardConnectionType ConvertToDbType(WizardConnectionType connectionType)
        {
            switch (connectionType)
            {
                case WizardConnectionType.TCP:
                    return WizardConnectionType.TCP1500;
                case WizardConnectionType.ISOonTCP:
                    return WizardConnectionType.ISOonTCP1500;
                default:
                    return connectionType;
            }
        }
    }
}
