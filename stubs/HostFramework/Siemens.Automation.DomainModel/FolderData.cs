// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame.Meta;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Automation.DomainModel
{
    public class FolderData
    {        public static readonly RelationId AggregatedElements = GeneratedCodeHelper.CreateRelationId(102, RelationKind.Children);

        public static readonly RelationId Children = GeneratedCodeHelper.CreateRelationId(101, RelationKind.Children);

        public static readonly string FullName = "Siemens.Automation.DomainModel.FolderData";

        public static readonly TypeId TypeId = new TypeId("Folder");
    }
}
