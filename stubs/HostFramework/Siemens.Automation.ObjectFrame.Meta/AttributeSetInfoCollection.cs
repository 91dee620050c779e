// Part of the stand-in for the host framework.
namespace Siemens.Automation.ObjectFrame.Meta
{
    /// <summary>The attribute sets of an object type by name (full or short); null for a set the host does not know.</summary>
    public class AttributeSetInfoCollection
    {
        public IAttributeSetInfo this[string name]
        {
            get
            {
                var type = ObjectTypeInfo.FindHostType(name);
                return type != null && type.IsInterface ? new AttributeSetInfo(type) : null;
            }
        }
    }
}
