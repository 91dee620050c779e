// Part of the stand-in for the host framework.
using System;

namespace OpcUa.Itf.Interfaces.ClientExtension.CompileExtension
{
    public class UaDatarecordUtils
    {
        [Flags]
        public enum EncodingWarnings
        {
            None = 0,
            PadZerosToArrayDimension = 1,
            SetNullToArrayDimension = 2,
        }
    }
}
