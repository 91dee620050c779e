/*
 * Maps any object to a ClientInterfaceListTypes value by testing which marker interface it
 * implements. EvaluateType tests the list interfaces, and EvaluateTypeFromFolder tests the folder
 * interfaces. Both return None for null or for an object that matches nothing.
 */
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services.NodeServices
{
    /// <summary>
    /// metohds used to help managing the node list.
    /// </summary>
    internal class ListNodeUtilities
    {
        /// <summary>
        /// Get the node list type
        /// </summary>
        public static ClientInterfaceListTypes.Types EvaluateType(object selectedNode)
        {
            // The checks run in the order read, write, method. An object implementing more than
            // one of these gets the first match. A null fails every `is` test and falls through to
            // None.
            if (selectedNode is IReadList)
            {
                return ClientInterfaceListTypes.Types.Read;
            }
            if (selectedNode is IWriteList)
            {
                return ClientInterfaceListTypes.Types.Write;
            }
            if (selectedNode is IMethodList)
            {
                return ClientInterfaceListTypes.Types.Method;
            }
            return ClientInterfaceListTypes.Types.None;
        }

        /// <summary>
        /// Get the node list type from a folder
        /// </summary>
        public static ClientInterfaceListTypes.Types EvaluateTypeFromFolder(object selectedNode)
        {
            // Same precedence for the folder interfaces: read, then write, then method.
            if (selectedNode is IReadListFolder)
            {
                return ClientInterfaceListTypes.Types.Read;
            }
            if (selectedNode is IWriteListFolder)
            {
                return ClientInterfaceListTypes.Types.Write;
            }
            if (selectedNode is IMethodListFolder)
            {
                return ClientInterfaceListTypes.Types.Method;
            }
            return ClientInterfaceListTypes.Types.None;
        }
    }
}
