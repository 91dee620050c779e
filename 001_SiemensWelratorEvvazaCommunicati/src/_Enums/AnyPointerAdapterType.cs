using System;

namespace Siemens.Welrator.Evvaza.Communications._Enums
{
    /// <summary>
    /// Specifies the type of AnyPointerAdapter (StartValue, Type, Length)
    /// </summary>
    internal enum AnyPointerAdapterType
    {
        /// <summary>
        /// Start Value for Offset
        /// </summary>
        StartValue,
        /// <summary>
        /// Type of variable that can be semantically interpreted
        /// </summary>
        TypeValue,
        /// <summary>
        /// Length Information
        /// </summary>
        LengthValue,
    }
}
