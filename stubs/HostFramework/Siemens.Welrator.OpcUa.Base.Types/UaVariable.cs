// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;

namespace Siemens.Welrator.OpcUa.Base.Types
{
    public class UaVariable : UaInstance, ISimaticExtensionInformationSource
    {
        public List<IWelratorExtensionInformation> SimaticExtensionInformation { get; } = new List<IWelratorExtensionInformation>();

        public void UnregisterSimaticExtension(IWelratorExtensionInformation extension) => SimaticExtensionInformation.Remove(extension);

        [Flags]
        public enum AccessLevelT
        {
            None = 0,
            CurrentRead = 1,
            CurrentWrite = 2,
            Current_Read = CurrentRead,
            Current_Write = CurrentWrite,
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
        public uint AccessLevel { get; set; } = 1;
        public List<Argument> Arguments { get; } = new List<Argument>();
        public dynamic ArrayDimensions { get; set; }
        public dynamic DataTypeId { get; set; }
        public dynamic FirstChild { get; set; }
        /// <summary>The access level bits of a node's AccessLevel attribute (bit 0 current read, bit 1 current write).</summary>
        public static dynamic GetEnumAccessLevelT(params object[] args) => (AccessLevelT)System.Convert.ToUInt32(args[0], System.Globalization.CultureInfo.InvariantCulture);
        public dynamic GetExtensions(params object[] args) => null;
        public dynamic GetLocalDataExtension(params object[] args) => null;
        public bool HasArrayDimensions { get; set; }
        public bool IsArgument { get; set; }
        public bool IsArray { get; set; }
        public bool IsStructure { get; set; }
        public double MinimumSamplingInterval { get; set; }
        public dynamic SimaticTypeDisplayStr { get; set; }
        public int ValueRank { get; set; } = -1;
        public List<Variant> Values { get; } = new List<Variant>();
        public dynamic WelratorExtensionInformation { get; set; }
        public dynamic WelratorTypeDisplayStr { get; set; }
    }
}
