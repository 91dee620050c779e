/*
 * Describes an OPC UA variable node: access level, value rank, array dimensions, data type ids and
 * text, argument direction and local data. The stored type text never carries an array prefix;
 * DisplayTypeString builds one from ArrayDimensions instead.
 */
using Siemens.Welrator.OpcUa.Base.Builder;
using Siemens.Welrator.OpcUa.Base.Types;
using System.Collections.Generic;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Nodes.UaInformation
{
    internal class UaVariableInformation : UaNodeInformation, IUaVariableInformation
    {
        private string m_DataTypeString;
        /// <summary>
        /// Defaults to read-only until a factory sets another level.
        /// </summary>
        public uint AccessLevel { get; set; } = (uint)OpcUa.Base.Types.UaVariable.AccessLevelT.ReadOnly;

        public List<uint> ArrayDimensions { get; set; } = new List<uint>();

        /// <summary>
        /// -1 is the default value rank.
        /// </summary>
        public int ValueRank { get; set; } = -1;

        public UaVariableInformation()
            : base()
        {
            NodeClass = BuilderDefines.UaNodeClass.Variable;
        }

        public NodeId DataTypeId { get; set; }

        public NodeId DataTypeEncodingId { get; set; }

        
        public string DataTypeString
        {
            get
            {
                return m_DataTypeString;
            }
            set
            {
                m_DataTypeString = RemoveArrayInfo(value);
            }
        }

        /// <summary>
        /// Like the method variant, except that the local data is tagged as a String extension.
        /// Null or empty LocalData gives null.
        /// </summary>
        public List<KeyValuePair<int, string>> Extensions
        {
            get
            {
                if (string.IsNullOrEmpty(LocalData))
                {
                    return null;
                }

                return new List<KeyValuePair<int, string>>()
                    {
                        { new KeyValuePair<int, string>((int)BuilderDefines.ExtensionType.String, LocalData)}
                    };
            }
        }

        public string LocalData { get; set; }

        public bool IsInputArgument { get; set; }

        public bool IsOutputArgument { get; set; }

        public bool IsStructure { get; set; }

        public bool IsArray { get; set; }

        public double MinimumSamplingInterval { get; set; }

        /// <summary>
        /// Each dimension n is shown as 0..n-1, and a zero dimension as 0..0; dimensions [3,2] with
        /// type "Int" give "ARRAY[0..2,0..1] of Int". With no dimensions or no type text, the type
        /// text is returned as it is.
        /// </summary>
        public override string DisplayTypeString()
        {
            if (ArrayDimensions.Count == 0 || DataTypeString==null)
            {
                return DataTypeString;
            }
            var ds = "ARRAY[";
            for (int i = 0;i < ArrayDimensions.Count; i++)
            {
                ds += string.Format("0..{0}", ArrayDimensions[i] > 0 ? ArrayDimensions[i] - 1 : 0) + (i + 1 == ArrayDimensions.Count ? string.Empty : ",");
            }
            ds += "] of " + DataTypeString;
            return ds;
        }

        /// <summary>
        /// Uses the same bounds as DisplayTypeString but without the type name; [3], for example,
        /// gives "[0..2]". No dimensions give "- - -".
        /// </summary>
        public string DisplayArrayDimensionString()
        {
            if (ArrayDimensions.Count == 0)
            {
                return "- - -";
            }

            string ds = "[";
            for (int i = 0; i < ArrayDimensions.Count; i++)
            {
                ds += string.Format("0..{0}", ArrayDimensions[i] > 0 ? ArrayDimensions[i] - 1 : 0) + (i + 1 == ArrayDimensions.Count ? string.Empty : ",");
            }

            ds += "]";

            return ds;
        }
    }
}
