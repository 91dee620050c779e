// Part of the stand-in for the host framework.

namespace Siemens.Welrator.OpcUa.Base.Builder
{
    public interface IUaNodeSetBuilder
    {
        dynamic AddFieldToDataType(params object[] args);
        dynamic AddFolder(params object[] args);
        dynamic AddNode(params object[] args);
        dynamic AdjustDataTypeName(params object[] args);
        dynamic FinalizeNodeSet(params object[] args);
        dynamic FindAlias(params object[] args);
        dynamic GenerateAliasMap(params object[] args);
        dynamic NewNodeId(params object[] args);
        dynamic NodeSet { get; set; }
        dynamic RootFolderId { get; set; }
        dynamic StructureDataTypeId { get; set; }
    }
}
