// Part of the stand-in for the host framework.
using System;
using System.Linq;

namespace Siemens.Automation.ObjectFrame
{
    /// <summary>Finds the objects around a core object: its name, its controller, linked objects, its type.</summary>
    public static class CoreObjectNavigation
    {
        public static string GetName(this ICoreObject coreObject) => coreObject?.Name;

        /// <summary>The controller the object belongs to: the nearest object of type Plc above it (or itself), or one whose SubType names a CPU (e.g. "S71200.CPU").</summary>
        public static ICoreObject GetTarget(this ICoreObject coreObject)
        {
            for (ICoreObject current = coreObject; current != null; current = current.GetParent())
            {
                if (string.Equals(current.TypeName, "Plc", StringComparison.OrdinalIgnoreCase) || (current as CoreObject)?.IsTypeOf("Plc") == true
                    || ((current as CoreObject)?.GetAttribute("SubType") as string)?.IndexOf("CPU", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    return current;
                }
            }
            return null;
        }

        /// <summary>The first object linked by the relation, null when there is none.</summary>
        public static ICoreObject GetLinkedObject(this ICoreObject coreObject, RelationId relationId)
        {
            return coreObject.GetLinkedObjects(relationId).FirstOrDefault();
        }

        public static ObjectType GetObjectType(this ICoreObject coreObject) => new ObjectType(coreObject.TypeName);

        public static bool IsTypeOf(this ICoreObject coreObject, string typeName) => coreObject.GetObjectType().IsTypeOf(typeName);

        /// <summary>A service of the object (for example the property container of its business logic); null when it has none.</summary>
        public static object GetCoreService(this ICoreObject coreObject, System.Type serviceType) => (coreObject as System.IServiceProvider)?.GetService(serviceType);

        /// <summary>True for an instance of a block that lives inside another instance DB.</summary>
        public static bool IsCoreMultiInstance(this ICoreObject coreObject) => coreObject != null && coreObject.IsTypeOf("MultiInstance");

        /// <summary>True for a code block (OB, FB, FC) rather than a data block.</summary>
        public static bool IsCoreCodeBlock(this ICoreObject coreObject) => coreObject != null && (coreObject.IsTypeOf("CodeBlock") || coreObject.IsTypeOf("FB") || coreObject.IsTypeOf("FC") || coreObject.IsTypeOf("OB"));

        /// <summary>The block logic registered as a service of the block object (see CoreObject.AddService).</summary>
        public static object GetBusinessLogicBlock(this ICoreObject block) => block?.GetCoreService(typeof(Siemens.Welrator.PlcLanguages.BlockLogic.IBlock));
    }
}
