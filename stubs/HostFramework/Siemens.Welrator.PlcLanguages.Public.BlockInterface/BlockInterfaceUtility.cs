// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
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
            if (coreObject == null || Factory == null)
            {
                return null;
            }
            return s_Services.GetValue(coreObject, block => Factory(block)) as T;
        }
    }
}
