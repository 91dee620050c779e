using System;

namespace Siemens.Welrator.Evvaza.Communications._Enums
{
    /// <summary>
    /// Different device types for suitability
    /// </summary>
    [Flags]
    public enum DeviceTypeFlags : byte
    {
        /// <summary>
        /// Flag values are powers of two so they can be combined; All sets every bit, including
        /// unused ones.
        /// </summary>
        None = 0x00,
        /// <summary>
        /// Device is an s7 plc.
        /// </summary>
        S7Plcs = 0x01,
        /// <summary>
        /// Device is an opc server.
        /// </summary>
        OpcServer = 0x02,
        /// <summary>
        /// Device is in cather all other device types.
        /// </summary>
        StandardApplication = 0x04,
        /// <summary>
        /// With All = 0xFF, a check such as (flags &amp; All) != 0 is true for any non-zero value.
        /// </summary>
        All = 0xFF
    }
}
