// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame.Meta;
namespace Siemens.Automation.ObjectFrame
{
    /// <summary>The type of a core object, by its type name.</summary>
    public class CoreObjectType : Siemens.Automation.ObjectFrame.Meta.IObjectTypeInfo
    {
        public CoreObjectType(string fullName)
        {
            FullName = fullName;
        }

        public string FullName { get; }

        public string Name => FullName?.Substring(FullName.LastIndexOf('.') + 1);

        public override string ToString() => FullName;

        public AttributeSetInfoCollection AttributeSets { get; set; }

        public TypeId Id { get; set; }

        public bool IsTypeOf(string typeFullName) => FullName == typeFullName || Name == typeFullName;

        public bool IsTypeOf(System.Type type) => type != null && IsTypeOf(type.FullName);

        public bool IsTypeOf(object p0) => p0 is System.Type type ? IsTypeOf(type) : IsTypeOf(p0 as string);
    }
}
