// Part of the stand-in for the host framework.
using System;
using System.Linq;
using Siemens.Welrator.Lang.API.TypeSystem;

namespace Siemens.Automation.ObjectFrame
{
    /// <summary>The host's helpers on core objects, working on the in-memory project.</summary>
    public static class CoreObjectAccess
    {
        public static string GetName(this ICoreObject coreObject) => coreObject?.Name;

        public static void SetName(this ICoreObject coreObject, string name) => coreObject.Name = name;

        /// <summary>The object a reference stands for; the in-memory project holds no references, so the object itself.</summary>
        public static ICoreObject GetTarget(this ICoreObject coreObject) => coreObject;

        /// <summary>Whether the object's type name is the given full name (or its last part).</summary>
        public static bool IsTypeOf(this ICoreObject coreObject, string typeName)
        {
            if (coreObject?.TypeName == null || typeName == null)
            {
                return false;
            }
            string shortName = typeName.Substring(typeName.LastIndexOf('.') + 1);
            return coreObject.TypeName == typeName || coreObject.TypeName == shortName;
        }

        public static bool IsTypeOf(this ICoreObject coreObject, Type type) => type != null && coreObject.IsTypeOf(type.FullName);

        public static CoreObjectType GetObjectType(this ICoreObject coreObject) => coreObject == null ? null : new CoreObjectType(coreObject.TypeName);

        public static void Delete(this ICoreObject coreObject) => (coreObject as CoreObject)?.Delete();

        public static ICoreObject GetLinkedObject(this ICoreObject coreObject, string relationName, object flags = null)
        {
            return (coreObject as CoreObject)?.GetLinkedObjects(relationName).FirstOrDefault();
        }

        public static ICoreObject GetLinkedObject(this ICoreObject coreObject, RelationId relationId, object flags = null)
        {
            return coreObject?.GetLinkedObjects(relationId).FirstOrDefault();
        }

        /// <summary>The PL object of a block: an attribute set over the block's attributes.</summary>
        public static IIECPLObject GetIECPLObject(this ICoreObject coreObject) => coreObject?.GetAttributeSet(typeof(IIECPLObject)) as IIECPLObject;

        public static bool IsInsideMasterCopies(this ICoreObject coreObject)
        {
            for (ICoreObject current = coreObject; current != null; current = current.GetParent())
            {
                if (current.TypeName == "MasterCopyFolder" || current.TypeName == "MasterCopies")
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>A service of the object: the object itself, else an attribute set of the interface.</summary>
        public static bool TryGetService<T>(this ICoreObject coreObject, out T service) where T : class
        {
            service = coreObject as T ?? (typeof(T).IsInterface ? coreObject?.GetAttributeSet(typeof(T)) as T : null);
            return service != null;
        }

        public static T GetBlockInterfaceService<T>(this ICoreObject coreObject) where T : class
        {
            coreObject.TryGetService(out T service);
            return service;
        }
    }
}
