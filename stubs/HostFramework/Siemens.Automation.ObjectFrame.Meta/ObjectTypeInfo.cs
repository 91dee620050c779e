// Part of the stand-in for the host framework.
using System;
using System.Linq;

namespace Siemens.Automation.ObjectFrame.Meta
{
    /// <summary>
    /// The type of a project object: the stand-in's class whose name (full or short) is the object's type name,
    /// if there is one; every object serves every attribute set.
    /// </summary>
    public class ObjectTypeInfo : IObjectTypeInfo
    {
        public ObjectTypeInfo(string typeName)
        {
            Type = FindHostType(typeName);
            FullName = Type != null ? Type.FullName : typeName;
        }

        /// <summary>The stand-in's class of the type, or null.</summary>
        public Type Type { get; }

        public string FullName { get; }

        public string Name => FullName?.Substring(FullName.LastIndexOf('.') + 1);

        public AttributeSetInfoCollection AttributeSets { get; } = new AttributeSetInfoCollection();

        /// <summary>True if the object type is the given type or derives from it.</summary>
        public bool IsDerivedFrom(Type type) => Type != null && type.IsAssignableFrom(Type);

        private static readonly System.Collections.Concurrent.ConcurrentDictionary<string, Type> s_HostTypes = new System.Collections.Concurrent.ConcurrentDictionary<string, Type>();

        /// <summary>The host type of the given full name, or of the given short name in any namespace (looked up once per name).</summary>
        public static Type FindHostType(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            return s_HostTypes.GetOrAdd(name, n =>
            {
                Type[] types = typeof(ObjectTypeInfo).Assembly.GetTypes();
                return types.FirstOrDefault(t => t.FullName == n) ?? types.FirstOrDefault(t => t.Name == n);
            });
        }

        /// <summary>True if the object type is the given type (a Type or a type name) or derives from it.</summary>
        public bool IsTypeOf(object p0) => p0 is Type type ? IsDerivedFrom(type) : p0 is string name && (FullName == name || FullName.EndsWith("." + name, StringComparison.Ordinal) || (Type != null && FindHostType(name) is Type named && IsDerivedFrom(named)));

        /// <summary>The id of the object type, one per type name.</summary>
        public TypeId Id => TypeId.Of(FullName);

        public bool IsTypeOf(string typeFullName) => SameType(FullName, typeFullName) || IsTypeOf((object)typeFullName);

        public bool IsTypeOf(Type type) => SameType(FullName, type.FullName) || IsDerivedFrom(type);

        public static bool SameType(string typeName, string typeFullName)
        {
            if (typeName == null || typeFullName == null)
            {
                return false;
            }
            return string.Equals(typeName, typeFullName, StringComparison.OrdinalIgnoreCase)
                || string.Equals(typeName.Substring(typeName.LastIndexOf('.') + 1), typeFullName.Substring(typeFullName.LastIndexOf('.') + 1), StringComparison.OrdinalIgnoreCase);
        }
    }
}
