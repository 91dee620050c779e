// Part of the stand-in for the host framework.
namespace Siemens.Automation.ObjectFrame
{
    /// <summary>The meta model of a project: object types and attribute sets by name.</summary>
    public class CoreMeta
    {
        public CoreObjectType GetObjectType(object typeId) => typeId == null ? null : new CoreObjectType(typeId.ToString());

        public AttributeSetInfo GetAttributeSet(string attributeSetName) => new AttributeSetInfo(attributeSetName);
    }

    /// <summary>The description of an attribute set: its attributes by name.</summary>
    public class AttributeSetInfo
    {
        public AttributeSetInfo(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public AttributeInfoCollection Attributes { get; } = new AttributeInfoCollection();
    }

    /// <summary>Attribute descriptions by name (each asked for exists, with its name).</summary>
    public class AttributeInfoCollection
    {
        public AttributeInfo this[string name] => new AttributeInfo(name);
    }

    public class AttributeInfo
    {
        public AttributeInfo(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public int MaxLength { get; set; } = 128;
    }
}
