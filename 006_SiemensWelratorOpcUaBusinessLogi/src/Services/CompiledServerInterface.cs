/*
 * Captures the compiled artifacts of one OPC UA server interface read from OMS child objects,
 * carries them as a binary-serialized snapshot, and compares an online snapshot with an offline
 * one. GenerateCompiledServerInterface walks the children of a server interface object and pulls
 * the ASM binary, data mapping and ES data blobs by name fragment. It then reads a 32-byte
 * thumbprint from the first of those children that was found. ToStream stamps the compile time and
 * forced flag and serializes the whole object, and ToObject rewinds the stream and deserializes it
 * through a binder that admits only this class. IsEqualTo compares two snapshots byte for byte,
 * and ServerInterfaceEsDataRecord exposes decoded ES data through string keys.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Siemens.Automation.DomainModel;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.OMSPlus.Managed;
using Siemens.Automation.ObjectFrame.Meta;
using Siemens.Welrator.HwConfiguration.BusinessLogic.Acf.Devices.S7Plus.OpcUa;
using Object = Siemens.Automation.OMSPlus.Managed.Object;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services
{
    /// <summary>
    /// Required by BinaryFormatter in ToStream, which serializes every property, so a property of a
    /// non-serializable type would make serialization throw.
    /// </summary>
    [Serializable]
    internal class CompiledServerInterface
    {
        public DateTime LastCompiled { get; set; }

        public DateTime LastDownloaded { get; set; }

        public Boolean NextDownloadForced { get; set; }

        public UInt32 RID { get; set; }

        public byte[] ASMBinary { get; set; }

        public byte[] DataMapping { get; set; }

        public byte[] ESData { get; set; }

        public byte[] Thumbprint { get; set; }

        public Boolean IsPrimaryInterface { get; set; }

        /// <summary>
        /// Packs identity and content flags into one word: the low 16 bits of RID, bit 28 when the
        /// interface is primary, and bit 24 when ASMBinary is non-null. For example, RID 0x00012345
        /// on a primary interface with an ASM binary gives 0x2345 | 0x1000_0000 | 0x0100_0000 =
        /// 0x11002345.
        /// </summary>
        public UInt32 Summary
        {
            get
            {
                UInt32 summary = 0;

                // Bits above 15 of RID are dropped, so two RIDs that differ only in their upper
                // half produce the same low half here.
                summary |= RID & 0xFFFF;

                if (IsPrimaryInterface)
                {
                    summary |= 0x1000_0000;
                }

                if (ASMBinary != null)
                {
                    summary |= 0x0100_0000;
                }

                if (DataMapping != null)
                {
                    summary |= 0x0100_0000;
                }

                return summary;
            }
        }

        /// <summary>
        /// Mutates this instance before writing, so the caller's object keeps the new UTC
        /// LastCompiled and NextDownloadForced values. The same stream is returned, positioned
        /// after the written data; ToObject seeks back to the start, so a seekable stream can be
        /// passed straight back to it.
        /// </summary>
        public Stream ToStream(Stream stream, Boolean forced)
        {
            LastCompiled = DateTime.UtcNow;
            this.NextDownloadForced = forced;

            var formatter = new BinaryFormatter();
            formatter.Serialize(stream, this);
            return stream;
        }

        public static CompiledServerInterface ToObject(Stream stream)
        {
            // The binder resolves only the full type name of CompiledServerInterface and throws
            // SerializationException for any other type named in the stream.
            var formatter = new BinaryFormatter { Binder = new CompiledServerInterfaceBinder() };
            // Rewinding requires a seekable stream; a non-seekable stream throws
            // NotSupportedException here.
            stream.Seek(0, SeekOrigin.Begin);

            return formatter.Deserialize(stream) as CompiledServerInterface;
        }

        public static CompiledServerInterface GenerateCompiledServerInterface(Object serverInterface)
        {
            // One Value instance is shared by all three blob reads below.
            var omsValue = new Value();
            Object asmBinaryFile = null;
            Object dataMappingFile = null;
            Object esDataFile = null;
            Error error;
            
            // Each blob starts as 32 zero bytes, so an absent child leaves a non-null zero array
            // rather than null. When a child is present but its value cannot be read,
            // OmsValueConvertToBytes yields an empty array instead.
            byte[] asmBinary = new byte[32];
            byte[] dataMapping = new byte[32];
            byte[] esData = new byte[32];
            byte[] thumbprint = new byte[32];


            // Children are matched by name fragment, not by exact name. When several children
            // contain the same fragment, the last one in iteration order wins, and one child can
            // feed several blobs if its name contains several fragments.
            foreach (Object childObj in GetChildObjects(serverInterface))
            {
                if (childObj.Name.Contains("_ASMBinary"))
                {
                    asmBinaryFile = childObj;
                    error = asmBinaryFile.GetVariable(new Aid((uint)Ids.omasetWriterModelInfoBaseAttribs.omaidASM_MAIN_STRUCTURE), omsValue);
                    asmBinary = OmsValueConvertToBytes(omsValue);
                }
                    
                if (childObj.Name.Contains("_DataMapping"))
                {
                    dataMappingFile = childObj;
                    dataMappingFile.GetVariable(new Aid((uint)Ids.omasetWriterModelInfoBaseAttribs.omaidOPCUA_DATAMAPP_XML), omsValue);
                    dataMapping = OmsValueConvertToBytes(omsValue);
                }                    
                if (childObj.Name.Contains("_ESData"))
                {
                    esDataFile = childObj;
                    esDataFile.GetVariable(new Aid((uint)Ids.omasetWriterModelInfoBaseAttribs.omaidOPCUA_ESDATA), omsValue);
                    esData = OmsValueConvertToBytes(omsValue);
                }
            }

            // The thumbprint source prefers the ASM binary child, then the data mapping child,
            // then the ES data child; if none was found, the thumbprint stays 32 zero bytes.
            var thumprintChildObj = asmBinaryFile ?? dataMappingFile ?? esDataFile;

            if (thumprintChildObj != null)
            {
                Value omsThumbprint = new Value();
                error = thumprintChildObj.GetVariable(new Aid((uint)Ids.omasetWriterModelInfoBaseAttribs.omaidCONFIG_THUMBPRINT), omsThumbprint);
                // A failed thumbprint read makes the whole method return null, even though the
                // blobs were already read.
                if (error.Failed)
                {
                    return null;
                }

                // Copies at most 32 elements one byte at a time and stops at the first element
                // that fails to read. For example, if element 20 cannot be read, bytes 0–19 are
                // filled and bytes 20–31 stay zero.
                for (uint i = 0; i < 32; ++i)
                {
                    Value element = new Value();
                    error = omsThumbprint.GetValue(i, ref element);
                    if (error.Failed)
                    {
                        break;
                    }

                    error = element.GetValue(ref thumbprint[i]);
                    if (error.Failed)
                    {
                        break;
                    }
                }
            }

            // IsPrimaryInterface, LastCompiled, LastDownloaded and NextDownloadForced keep their
            // defaults (false and DateTime.MinValue) and are left to the caller to set.
            return new CompiledServerInterface() { RID = serverInterface.RID.RID, ASMBinary = asmBinary, DataMapping = dataMapping, ESData = esData, Thumbprint = thumbprint };
        }

        /// <summary>
        /// Failure yields an empty array, never null, so callers cannot tell a failed read from an
        /// empty value.
        /// </summary>
        private static byte[] OmsValueConvertToBytes(Value omsValue)
        {
            byte[] omsBytes = new byte[0];
            Error error = omsValue.GetValue(ref omsBytes);
            if (error.Failed)
            {
                return new byte[0];
            }
            return omsBytes;
        }

        /// <summary>
        /// Collects children from the OMS iterator until CurrentObject becomes null; returns null
        /// when the iterator cannot be initialised.
        /// </summary>
        private static IList<Object> GetChildObjects(Object parent)
        {
            Iterator it = new Iterator();
            Error error = it.InitForEachChildIterator(parent);
            if (error.Failed)
            {
                return null;
            }

            IList<Object> child = new List<Object>();
            while (it.CurrentObject != null)
            {
                Object obj = it.CurrentObject;
                child.Add(obj);
                it.Next();
            }

            return child;
        }

        private sealed class CompiledServerInterfaceBinder : SerializationBinder
        {
            /// <summary>
            /// Only typeName is checked and assemblyName is ignored, so the class binds whichever
            /// assembly name the stream records.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                if (typeName == typeof(CompiledServerInterface).FullName)
                {
                    return typeof(CompiledServerInterface);
                }

                throw new SerializationException("Unexpected type in compiled server interface stream: " + typeName);
            }
        }
    }

    internal static class CompiledServerInterfaceExt
    {
        /// <summary>
        /// Thumbprint and ESData are always compared, but ASMBinary and DataMapping are compared
        /// only when offline is flagged primary, so for a non-primary offline interface differing
        /// ASM or mapping bytes still count as equal. Each pair matches when both sides are null or
        /// both hold identical bytes. Only the offline side's IsPrimaryInterface is read.
        /// </summary>
        public static Boolean IsEqualTo(this CompiledServerInterface online, CompiledServerInterface offline)
        {
            if (online.Thumbprint != null)
            {
                if (!online.Thumbprint.SequenceEqualNullSafe(offline.Thumbprint))
                {
                    return false;
                }
            }
            else if (offline.Thumbprint != null)
            {
                return false;
            }

            if (offline.IsPrimaryInterface)
            {
                if (online.ASMBinary != null)
                {
                    if (!online.ASMBinary.SequenceEqualNullSafe(offline.ASMBinary))
                    {
                        return false;
                    }
                }
                else if (offline.ASMBinary != null)
                {
                    return false;
                }

                if (online.DataMapping != null)
                {
                    if (!online.DataMapping.SequenceEqualNullSafe(offline.DataMapping))
                    {
                        return false;
                    }
                }
                else if (offline.DataMapping != null)
                {
                    return false;
                }
            }

            if (online.ESData != null)
            {
                if (!online.ESData.SequenceEqualNullSafe(offline.ESData))
                {
                    return false;
                }
            }
            else if (offline.ESData != null)
            {
                return false;
            }

            return true;
        }
    }

    internal static class SequenceExtensions
    {
        /// <summary>
        /// Two nulls are equal and a single null is unequal. Otherwise the lengths and then each
        /// byte must match, and the method returns at the first difference.
        /// </summary>
        public static bool SequenceEqualNullSafe(this byte[] first, byte[] second)
        {
            var firstIsNull = first == null;
            var secondIsNull = second == null;

            if (firstIsNull && secondIsNull) return true;

            if (firstIsNull || secondIsNull) return false;

            if (first.Length != second.Length) return false;

            for (int i = 0; i < first.Length; i++)
            {
                if (first[i] != second[i])
                {
                    return false;
                }
            }
            return true;
        }
    }

    /// <summary>
    /// Setters are public but getters are private, so values are set through the properties and
    /// read back only through GetData&lt;T&gt; with one of the key constants below.
    /// </summary>
    internal class ServerInterfaceEsDataRecord : IDataInformation
    {
        private const string c_DataInformationType_str = "OPCUA.TYPE_STR";
        private const string c_DataInformationAsRelevant_bool = "OPCUA.ASRELEVANT_BOOL";
        private const string c_DataInformationName_str = "OPCUA.NAME_STR";
        private const string c_DataInformationData_bytes = "OPCUA.DATA_BYTES";
        private const string c_ExtensionInformationData_bytes = "OPCUA.EXTENSION_BYTES";
        private const string c_DataInformationAuthor_str = "OPCUA.AUTHOR_STR";
        private const string c_DataInformationSubtype_str = "OPCUA.SUBTYPE_STR";
        private const string c_DataInformationDescriptions_KvpList = "OPCUA.DESCRIPTIONS_LIST";
        private const string c_DataInformationCpuCoreObjectId_str = "OPCUA.CPUCOREOBJECTID_STR";

        public Boolean AsRelevant { private get; set; }
        public String Name { private get; set; }
        public String Author { private get; set; }
        public String Subtype { private get; set; }
        public byte[] XmlData { private get; set; }
        public byte[] ExtensionData { private get; set; }
        public string CpuCoreObjectId { private get; set; }

        /// <summary>
        /// Selects a value by both the requested type and the key. A known key requested with the
        /// wrong type, or an unknown key, returns default(T): GetData&lt;bool&gt;("OPCUA.NAME_STR")
        /// gives false, and GetData&lt;string&gt;("OPCUA.ASRELEVANT_BOOL") gives null.
        /// </summary>
        public T GetData<T>(string dataId)
        {
            if (typeof(T) == typeof(bool) && dataId == c_DataInformationAsRelevant_bool)
            {
                return (T) ((object) AsRelevant);
            }

            if (typeof(T) == typeof(string))
            {
                if (dataId == c_DataInformationName_str)
                {
                    return (T)((object)Name);
                }

                if (dataId == c_DataInformationAuthor_str)
                {
                    return (T)((object)Author);
                }

                if (dataId == c_DataInformationSubtype_str)
                {
                    return (T)((object)Subtype);
                }

                if (dataId == c_DataInformationType_str)
                {
                    return (T)((object)DiType);
                }

                if (dataId == c_DataInformationCpuCoreObjectId_str)
                {
                    return (T)((object)CpuCoreObjectId);
                }
            }

            // The type check is exact, so requesting the pairs as IList or IEnumerable returns
            // default instead of the list.
            if (typeof(T) == typeof(List<KeyValuePair<string, string>>) && dataId == c_DataInformationDescriptions_KvpList)
            {
                return (T) ((object)Comments);
            }

            if (typeof(T) == typeof(byte[]))
            {
                if (dataId == c_DataInformationData_bytes)
                {
                    return (T) ((object) XmlData);
                }

                if (dataId == c_ExtensionInformationData_bytes)
                {
                    return (T) ((object) ExtensionData);
                }
            }

            return default(T);
        }

        /// <summary>
        /// The type key always reports "ES", whatever the record holds.
        /// </summary>
        private string DiType { get; } = "ES";

        /// <summary>
        /// The reference is read-only, but callers fill the list with Add; GetData returns this
        /// same instance, not a copy.
        /// </summary>
        public List<KeyValuePair<string, string>> Comments { get; } = new List<KeyValuePair<string, string>>();
    }
}
