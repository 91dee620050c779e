/*
 * Locates a root core object under a named folder by delegating to
 * SimaticElementsNodeService.FindCoreObjectsRoot, with either a caller-supplied validity predicate
 * or a default one. One overload falls back to a second folder name.
 */
using System;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.OpcUa.BusinessLogic.Services.NodeServices;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services
{
    internal class CoreObjectService
    {
        /// <summary>
        /// Uses IsValidFolder as the predicate, and that returns false for every object.
        /// </summary>
        public static ICoreObject FindRoot(ICoreObject coreObject, string folder)
        {
            return SimaticElementsNodeService.FindCoreObjectsRoot(coreObject, folder, IsValidFolder);
        }

        public static ICoreObject FindRoot(ICoreObject coreObject, string folder, Func<ICoreObject, bool> checkValid)
        {
            return SimaticElementsNodeService.FindCoreObjectsRoot(coreObject, folder, checkValid);
        }

        public static ICoreObject FindRoot(ICoreObject coreObject, string folder, string subFolder,
            Func<ICoreObject, bool> checkValid)
        {
            // Look for the folder first, if nothing found, look for the subfolder
            var result = SimaticElementsNodeService.FindCoreObjectsRoot(coreObject, folder, checkValid);

            if (result != null)
            {
                return result;
            }

            // Reached only when the first folder search returned null; its result, null included,
            // is returned unchanged.
            return SimaticElementsNodeService.FindCoreObjectsRoot(coreObject, subFolder, checkValid);
        }

        /// <summary>
        /// Default predicate; it rejects every object, whatever its input.
        /// </summary>
        private static bool IsValidFolder(ICoreObject coreObject)
        {
            return false;
        }
    }
}
