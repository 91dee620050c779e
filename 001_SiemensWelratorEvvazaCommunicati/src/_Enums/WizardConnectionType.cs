/*
 * Byte-backed protocol types with explicit, non-contiguous values. Casting a byte that is not
 * listed gives an unnamed value, not an error.
 */
using System;
using Siemens.Welrator.Evvaza.Communications._Constants;
using Siemens.Welrator.Evvaza.Communications.Resources;

namespace Siemens.Welrator.Evvaza.Communications._Enums
{
    /// <summary>
    /// PG-Wizards Communications Association Protocol Type
    /// </summary>
    public enum WizardConnectionType : byte
    {
        Unknown = 0x00,
        TCP = 0x11,
        ISOonTCP = 0x12,
        UDP = 0x13,
        /// <summary>
        /// The 1500 variants have lower values than TCP, so value order differs from declaration
        /// order.
        /// </summary>
        TCP1500 = 0x0B,
        ISOonTCP1500 = 0x0C,
        ISO = 0xF0,
        FDL = 0xF1,
        CONFIGURED_CONNECTION = 0xFE,
        Unspecific = 0xFD,
    }
}
