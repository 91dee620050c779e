/*
 * Converts connection types between the wizard's enumeration and the codes that the older
 * connection DBs store, which use the same numbers as the wizard. Names are matched by searching
 * for protocol names after separators are removed. A byte code is cast only when it names a
 * defined member. The virtual byte-reading and DB-writing conversions are what a subclass
 * overrides for DBs that number some types differently.
 */
using System;
using Siemens.Welrator.Evvaza.Communications._Enums;

namespace Siemens.Welrator.Evvaza.Communications
{
    /// <summary>
    /// The connection-type numbering of the DBs of the older instructions (TCON_Par, TCON_Param): the DB
    /// holds the wizard's own codes.
    /// </summary>
    internal class WizardTypeConverterConnectionType : IWizardTypeConverterConnectionType
    {
        /// <summary>The connection type a configured connection's name and version name stands for.</summary>
        public static WizardConnectionType ConvertToWizardConnectionType(string connectionName)
        {
            // A null or empty name gives Unknown before any search.
            if (string.IsNullOrEmpty(connectionName))
            {
                return WizardConnectionType.Unknown;
            }
            // Removing hyphens, underscores and spaces makes "ISO-on-TCP", "ISO_on_TCP" and "ISO
            // on TCP" all read as "ISOonTCP".
            string name = connectionName.Replace("-", string.Empty).Replace("_", string.Empty).Replace(" ", string.Empty);
            // The order matters: "ISOonTCP" contains both "TCP" and "ISO", so it is tested first,
            // and TCP is tested before ISO. Example: "ISO on TCP" becomes "ISOonTCP", which gives
            // ISOonTCP, not TCP.
            if (name.IndexOf("ISOonTCP", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return WizardConnectionType.ISOonTCP;
            }
            if (name.IndexOf("TCP", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return WizardConnectionType.TCP;
            }
            if (name.IndexOf("UDP", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return WizardConnectionType.UDP;
            }
            if (name.IndexOf("ISO", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return WizardConnectionType.ISO;
            }
            if (name.IndexOf("FDL", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return WizardConnectionType.FDL;
            }
            return WizardConnectionType.Unknown;
        }

        /// <summary>
        /// A code that names no defined member gives Unknown instead of an out-of-range enum value.
        /// </summary>
        public virtual WizardConnectionType ConvertToBlType(byte dbConnectionType)
        {
            return Enum.IsDefined(typeof(WizardConnectionType), dbConnectionType) ? (WizardConnectionType)dbConnectionType : WizardConnectionType.Unknown;
        }

        public WizardConnectionType ConvertToBlType(string connectionName)
        {
            return ConvertToWizardConnectionType(connectionName);
        }

        /// <summary>
        /// The identity mapping: these DBs store the wizard's own codes.
        /// </summary>
        public virtual WizardConnectionType ConvertToDbType(WizardConnectionType connectionType)
        {
            return connectionType;
        }
    }
}
