// Part of the stand-in for the host framework.
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace Siemens.Automation.ObjectFrame.Meta
{
    /// <summary>What generated model classes call: type and relation ids, creating objects of a type.</summary>
    public static class GeneratedCodeHelper
    {
        /// <summary>The type id of the generated class that asks (its full name is the type name).</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static TypeId CreateTypeId(int id)
        {
            return new TypeId(id, new StackFrame(1).GetMethod()?.DeclaringType?.FullName);
        }

        public static RelationId CreateRelationId(int id) => (RelationId)id;

        /// <summary>A relation whose targets are the children (or the parent) of an object.</summary>
        public static RelationId CreateRelationId(int id, RelationKind kind, string targetTypeName = null)
        {
            CoreObject.RegisterRelation((RelationId)id, kind, targetTypeName);
            return (RelationId)id;
        }

        /// <summary>A relation given by name whose target is the parent (or the children) of an object.</summary>
        public static string CreateRelationName(string name, RelationKind kind, string targetTypeName = null)
        {
            CoreObject.RegisterRelation(name, kind, targetTypeName);
            return name;
        }

        /// <summary>A new object of the type under the parent, its attributes set from the create params.</summary>
        public static ICoreObject CreateInstance(ICoreContext context, TypeId typeId, ICoreObject parent, ICreateParams createParams)
        {
            var created = CoreProject.NewObject(typeId?.FullName, null);
            if (createParams?.Initializer is IDictionary initializer)
            {
                foreach (object attributes in initializer.Values)
                {
                    if (attributes is IDictionary<string, object> values)
                    {
                        foreach (KeyValuePair<string, object> value in values)
                        {
                            created.SetAttribute(value.Key, value.Value);
                        }
                    }
                }
            }
            (parent as CoreObject)?.AddChild(created);
            // a name another object of the parent holds is made unique, as the host does
            new NameService.UniqueNameService().SetUniqueValue(created, "Name", created.Name);
            return created;
        }

        public static ICoreObjectCollection CreateInstances(ICoreContext context, TypeId typeId, ICoreObject parent, int count, ICreateParams createParams)
        {
            var created = new CoreObjectCollection();
            for (int i = 0; i < count; i++)
            {
                created.Add(CreateInstance(context, typeId, parent, createParams));
            }
            return created;
        }
    }
}
