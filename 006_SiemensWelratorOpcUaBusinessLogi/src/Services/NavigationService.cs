/*
 * Offers static lookups for OPC UA client configurations and client interface lists under a target
 * object. Both methods return a new, empty list whatever target or flags are passed, so callers
 * get an empty sequence rather than null.
 */
using System.Collections.Generic;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services
{
    /// <summary>
    /// Access to client and server configuration folders
    /// </summary>
    internal static class NavigationService
    {
        internal static IEnumerable<ICoreObject> GetClientConfigurations(ICoreObject targetCoreObject)
        {
            List<ICoreObject> clientConfigCoreObjects = new List<ICoreObject>();
            return clientConfigCoreObjects;
        }

        /// <summary>
        /// type is a flag set from ClientInterfaceListTypes.Types, and HasFlag tests whether each
        /// of Read, Write, Method and Interface is included in it.
        /// </summary>
        internal static IEnumerable<IEnumerable<ICoreObject>> GetClientInterfaceLists(ICoreObject targetCoreObject, ClientInterfaceListTypes.Types type)
        {
            List<IEnumerable<ICoreObject>> clientListCollection = new List<IEnumerable<ICoreObject>>();

            var readImages = type.HasFlag(ClientInterfaceListTypes.Types.Read);
            var writeImages = type.HasFlag(ClientInterfaceListTypes.Types.Write);
            var methodImages = type.HasFlag(ClientInterfaceListTypes.Types.Method);
            var interfaceImages = type.HasFlag(ClientInterfaceListTypes.Types.Interface);
            return clientListCollection;
        }
    }
}
