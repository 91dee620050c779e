// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.OpcUa.Base.Types
{
    public class UaVariable : UaInstance, ISimaticExtensionInformationSource
    {
        [Flags]
        public enum AccessLevelT
        {
            None = 0,
            CurrentRead = 1,
            CurrentWrite = 2,
            Current_Read = 4,
            Current_Write = 8,
            NODE_IS_CURRENT_READABLE = 16,
            NODE_IS_CURRENT_READABLE_AND_WRITABLE = 32,
            NODE_IS_CURRENT_WRITABLE = 64,
            NODE_IS_NOT_READABLE = 128,
            NONE = 256,
            READONLY = 512,
            READWRITE = 1024,
            Read = 2048,
            ReadOnly = 4096,
            ReadWrite = 8192,
            Readable = 16384,
        }
    }
}
