// Part of the stand-in for the host framework.
namespace Siemens.Automation.ObjectFrame
{
    /// <summary>The meta model of a project: object types and attribute sets by name.</summary>
    public class CoreMeta
    {
        public CoreObjectType GetObjectType(object typeId) => typeId == null ? null : new CoreObjectType(typeId.ToString());

        public object GetAttributeSet(string attributeSetName) => attributeSetName;
    }
}
