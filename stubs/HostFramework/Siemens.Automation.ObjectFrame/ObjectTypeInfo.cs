// Part of the stand-in for the host framework.
using System;
using Siemens.Automation.ObjectFrame.Meta;
using Siemens.Welrator.HwConfiguration.Basics.Basics;

namespace Siemens.Automation.ObjectFrame
{
    /// <summary>The meta type of a core object: its type name.</summary>
    public class ObjectTypeInfo : IObjectTypeInfo
    {
        public ObjectTypeInfo(string fullName)
        {
            FullName = fullName;
        }

        public string FullName { get; }

        public TypeId Id => new TypeId(FullName);

        public bool IsTypeOf(string typeFullName) => SameType(FullName, typeFullName);

        public bool IsTypeOf(Type type) => SameType(FullName, type.FullName);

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
