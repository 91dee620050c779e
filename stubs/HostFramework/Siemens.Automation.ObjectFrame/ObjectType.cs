// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.ObjectFrame
{
    /// <summary>The type of a core object, by name.</summary>
    public class ObjectType
    {
        public ObjectType(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public bool IsTypeOf(string typeName) => Name != null && typeName != null && (Name == typeName || Name.StartsWith(typeName, StringComparison.Ordinal));

        public bool IsTypeOf(Type type) => IsTypeOf(type.Name) || IsTypeOf(type.FullName);

        public Meta.TypeId Id => Meta.TypeId.Of(Name);
    }
}
