// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Siemens.Automation.ObjectFrame
{
    /// <summary>
    /// Helpers on core objects: the name, the controller an object lies under (the first object upwards
    /// that has a SubType attribute naming a CPU, e.g. "S71200.CPU"), the block behind a block object and
    /// the services of its interface.
    /// </summary>
    public static class CoreObjectExtensions
    {
        public static string GetName(this ICoreObject coreObject) => coreObject?.Name;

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

        public static T GetBlockInterfaceService<T>(this ICoreObject block) where T : class => block?.GetService<T>();

        private static object Attribute(ICoreObject coreObject, string name) => (coreObject as CoreObject)?.GetAttribute(name);
    }
}
