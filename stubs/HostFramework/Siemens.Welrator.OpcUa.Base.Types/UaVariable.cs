// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Siemens.Welrator.OpcUa.Base.Types
{
    public class UaVariable : UaInstance, ISimaticExtensionInformationSource
    {
        public List<IWelratorExtensionInformation> SimaticExtensionInformation { get; } = new List<IWelratorExtensionInformation>();

        public void UnregisterSimaticExtension(IWelratorExtensionInformation extension) => SimaticExtensionInformation.Remove(extension);

        /// <summary>The access level of a variable: the bits of the OPC UA attribute AccessLevel (read 1, write 2), under the names the parts use.</summary>
        [Flags]
        public enum AccessLevelT
        {
            None = 0,
            NONE = None,
            NODE_IS_NOT_READABLE = None,
            CurrentRead = 1,
            Current_Read = CurrentRead,
            Read = CurrentRead,
            Readable = CurrentRead,
            ReadOnly = CurrentRead,
            READONLY = CurrentRead,
            NODE_IS_CURRENT_READABLE = CurrentRead,
            CurrentWrite = 2,
            Current_Write = CurrentWrite,
            NODE_IS_CURRENT_WRITABLE = CurrentWrite,
            ReadWrite = CurrentRead | CurrentWrite,
            READWRITE = ReadWrite,
            NODE_IS_CURRENT_READABLE_AND_WRITABLE = ReadWrite,
        }
        public uint AccessLevel { get; set; } = 1;
        public List<Argument> Arguments { get; } = new List<Argument>();
        public List<uint> ArrayDimensions { get; set; } = new List<uint>();
        /// <summary>The id of the variable's data type (its attribute DataType).</summary>
        public dynamic DataTypeId { get => UaDataTypeId; set => UaDataTypeId = value; }
        public dynamic FirstChild { get; set; }
        /// <summary>The access level of an AccessLevel attribute value (its read and write bits).</summary>
        public static AccessLevelT GetEnumAccessLevelT(uint accessLevel) => (AccessLevelT)(accessLevel & (uint)AccessLevelT.ReadWrite);
        /// <summary>The variable's extensions, by extension id.</summary>
        public IEnumerable<KeyValuePair<int, string>> GetExtensions()
        {
            foreach (IWelratorExtensionInformation extension in SimaticExtensionInformation)
            {
                yield return new KeyValuePair<int, string>(extension.ExtensionId, extension.ExtensionData);
            }
        }

        /// <summary>The extension that maps the variable to controller data (its local data), if any.</summary>
        public IWelratorExtensionInformation GetLocalDataExtension() => SimaticExtensionInformation.FirstOrDefault(e => e.ExtensionId == LocalDataExtensionId);

        /// <summary>The id of the extension that holds a node's local data.</summary>
        public const int LocalDataExtensionId = 16;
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
