// Part of the stand-in for the host framework.

namespace Siemens.Automation.ObjectFrame.Meta
{
    /// <summary>The object type FolderParentData of the model: its name and relations.</summary>
    public static class FolderParentData
    {
        public static readonly string FullName = "Siemens.Automation.ObjectFrame.Meta.FolderParentData";

        public static readonly RelationId Folders = GeneratedCodeHelper.CreateRelationId(104, RelationKind.Children, "Siemens.Automation.DomainModel.FolderData");
    }
}
