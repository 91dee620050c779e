/*
 * Holds the OPC UA attributes of a data type node. Its type name is kept free of array prefixes
 * and is shown as "Array of" when the value rank is not scalar.
 */
using Siemens.Welrator.OpcUa.Base.Builder;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Nodes.UaInformation
{
    internal class UaDataTypeInformation : UaNodeInformation, IUaDataTypeInformation
    {
        private string m_DataTypeString;

      
        /// <summary>
        /// -1 is the default; any other value makes DisplayTypeString report an array.
        /// </summary>
        public int ValueRank { get; set; } = -1;

        public UaDataTypeInformation() 
            : base()
        {
            NodeClass = BuilderDefines.UaNodeClass.DataType;
        }

        public bool IsAbstract { get; set; }

        public OpcUa.Base.Types.NodeId DataTypeId { get; set; }

        public string DataTypeString
        {
            get
            {
                return m_DataTypeString;
            }

            set
            {
                // Strips a leading "ARRAY[...] of ", so "Array[0..3] of Int", for example, is
                // stored as "Int".
                m_DataTypeString = RemoveArrayInfo(value);
            }
        }

        public bool IsStructure { get; set; }

     

        public override string DisplayTypeString()
        {
            if (ValueRank != -1)
            {
                return "Array of " + DataTypeString;
            }
            else
            {
                return DataTypeString;
            }
        }

        public OpcUa.Base.Types.NodeId EncodingNodeId { get; set; }
    }
}
