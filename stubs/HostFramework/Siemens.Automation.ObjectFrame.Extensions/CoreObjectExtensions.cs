// Part of the stand-in for the host framework.
using Siemens.Welrator.PlcLanguages.BlockLogic;
using System;
using System.Linq;

namespace Siemens.Automation.ObjectFrame.Extensions
{
    public static class CoreObjectExtensions
    {
        public static dynamic GetName(params object[] args) => null;

        /// <summary>The attribute set of the given interface.</summary>
        public static T GetAttributeSet<T>(this ICoreObject coreObject) where T : class
        {
            return coreObject.GetAttributeSet(typeof(T)) as T;
        }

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

        /// <summary>The controller an object lies under: the first object upwards that has a CpuFamily, or the top.</summary>
        public static ICoreObject GetTarget(this ICoreObject coreObject)
        {
            ICoreObject current = coreObject;
            while (current != null)
            {
                if ((Attribute(current, "SubType") as string)?.IndexOf("CPU", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    return current;
                }
                current = current.GetParent();
            }
            return null;
        }

        /// <summary>The block logic registered as a service of the block object (see CoreObject.AddService).</summary>
        public static object GetBusinessLogicBlock(this ICoreObject block) => block?.GetCoreService(typeof(Siemens.Welrator.PlcLanguages.BlockLogic.IBlock));

        private static object Attribute(ICoreObject coreObject, string name) => (coreObject as CoreObject)?.GetAttribute(name);
    }
}
