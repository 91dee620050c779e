// Part of the stand-in for the host framework.
using System;
using System.Linq;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Lang.API.TypeSystem;

namespace Siemens.Automation.ObjectFrame.Extensions
{
    /// <summary>The host's helpers on core objects, working on the in-memory project.</summary>
    public static class CoreObjectExtensions
    {
        /// <summary>The name of the object (also as a static call).</summary>
        public static string GetName(ICoreObject coreObject) => coreObject?.Name;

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
