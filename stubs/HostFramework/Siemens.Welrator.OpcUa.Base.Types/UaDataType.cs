// Part of the stand-in for the host framework.
using System.Collections.Generic;

namespace Siemens.Welrator.OpcUa.Base.Types
{
    public class UaDataType : UaType
    {
        public UaDataTypeDefinition Definition { get; set; }
        public dynamic HasEncodingRef { get; set; }
        public dynamic Id { get; set; }
        public dynamic IsEnumeration { get; set; }
        public bool IsStructure => Definition != null;
        public dynamic SimaticDisplayStr { get; set; }
        public dynamic IsArgument { get; set; }
        private string m_DisplayStr;

        /// <summary>The name the data type is shown with: the one given, else its browse name.</summary>
        public dynamic WelratorDisplayStr { get => m_DisplayStr ?? BrowseName?.Name; set => m_DisplayStr = value; }
    }

    /// <summary>The fields of a structured data type.</summary>
    public class UaDataTypeDefinition
    {
        public string Name { get; set; }

        public bool IsUnion { get; set; }

        public List<UaField> Fields { get; } = new List<UaField>();
    }
}
