// Part of the stand-in for the host framework.
using System;
using Siemens.Automation.ObjectFrame;
using System.Runtime.CompilerServices;

namespace Siemens.Welrator.PlcLanguages.Public.BlockInterface
{
    /// <summary>
    /// Hands out the block-interface services of a block. Each block gets one service object, made by
    /// the factory the host registered (see <see cref="Factory"/>), and keeps it.
    /// </summary>
    public static class BlockInterfaceUtility
    {
        private static readonly ConditionalWeakTable<ICoreObject, object> s_Services = new ConditionalWeakTable<ICoreObject, object>();

        /// <summary>Makes the service object of a block; set by the host.</summary>
        public static Func<ICoreObject, object> Factory { get; set; }

        public static T GetBlockInterfaceService<T>(this ICoreObject coreObject) where T : class
        {
            if (coreObject == null)
            {
                return null;
            }
            if (Factory == null)
            {
                // Without a factory, the services the block was given (e.g. the member views of a data block).
                return ((coreObject as CoreObject)?.GetAddedService(typeof(T)) ?? coreObject.GetCoreService(typeof(T))) as T;
            }
            return s_Services.GetValue(coreObject, block => Factory(block)) as T;
        }

        public static dynamic GetBlockInterface<T>(params object[] args) => null;

        /// <summary>The member view of a block's interface, as the block's core object serves it.</summary>
        public static IMemberStructuralView GetBlockInterfaceService<T0>(object block)
        {
            return (block as ICoreObject)?.GetService<IMemberStructuralView>();
        }
    }
}
