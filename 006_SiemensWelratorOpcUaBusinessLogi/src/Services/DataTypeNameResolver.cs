/*
 * Maps a data type name to the form used by the server interface by passing it to a node-set
 * builder that each resolver creates once with fixed arguments.
 */
using Siemens.Welrator.HwCommon.Interface;
using Siemens.Welrator.OpcUa.Base.Builder;
using System;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services
{
    class DataTypeNameResolver : IDataTypeNameResolver
    {
        readonly IUaNodeSetBuilder m_Builder = UaNodeSetBuilderFactory.Create(
            "--", 
            BuilderDefines.CustomBuilderFilterId, 
            0, 
            true);

        public string ServerInterfaceResolve(String dataTypeName)
        {
            return m_Builder.AdjustDataTypeName(dataTypeName);
        }
    }
}
