/*
 * Turns a UaDataWelratorElementNode into either a server node or a list node by choosing a
 * specialised factory per node kind. Virtual method folders go to the virtual factories; a node
 * that is both object and method is converted by the regular factory and then given its virtual
 * method child, built separately, as first child; everything else goes to the regular factories. A
 * helper also finds or creates the configuration object's interface list and wraps it in a
 * ResultParameter.
 */
using System.Linq;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.OpcUa.Resources;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Nodes
{
    internal static class WelratorEditorNodeFactory
    {
        internal static UaDataServerNode ConvertToUaDataNode(UaDataWelratorElementNode node, UaDataWelratorElementNode parent, IServiceFactory serviceFactory, string configurationObjectId)
        {
            // Checked first, so a virtual method folder never reaches the object-and-method path
            // even if those flags are also set.
            if (node.IsVirtualMethodFolder)
            {
                var virtualNodeFactory = new WelratorEditorVirtualUaDataNodeFactory();
                return virtualNodeFactory.ConvertToUaDataServerNode(node, parent, configurationObjectId, serviceFactory);
            }
            if (node.IsObject && node.IsMethod)
            {
                return ConvertToUaDataNodeWheNodeIsObjectAndMethod(node, parent, configurationObjectId, serviceFactory);
            }
            var regularNodeFactory = new WelratorEditorRegularUaDataNodeFactory();
            return regularNodeFactory.ConvertToUaDataServerNode(node, parent, configurationObjectId, serviceFactory);
        }

        internal static ListDataNode ConvertToListDataNode(UaDataWelratorElementNode node, UaDataWelratorElementNode parent)
        {
            if (node.IsVirtualMethodFolder)
            {
                return WelratorEditorVirtualNodeFactory.ConvertToListDataNode(node, parent);
            }
            return WelratorEditorRegularListDataNodeFactory.ConvertToListDataNode(node, parent);
        }

        private static UaDataServerNode ConvertToUaDataNodeWheNodeIsObjectAndMethod(UaDataWelratorElementNode node, UaDataWelratorElementNode parent, string configurationObjectId, IServiceFactory serviceFactory)
        {
            // The virtual method is built before the regular conversion; if that conversion does
            // not yield a UaDataSimaticNode, null is returned and the virtual method is dropped.
            var virtualMethod = CreateVirtualMethod(node, configurationObjectId, serviceFactory );
            var uaDataServerNodeFactory = new WelratorEditorRegularUaDataNodeFactory();
            if (!(uaDataServerNodeFactory.ConvertToUaDataServerNode(node, parent, configurationObjectId, serviceFactory) is UaDataSimaticNode uaDataServerNode))
            {
                return null;
            }
            // Index 0 puts the virtual method ahead of the children the regular factory added.
            uaDataServerNode.InsertNode(0, virtualMethod);
            return uaDataServerNode;
        }

        private static UaDataSimaticNode CreateVirtualMethod(UaDataWelratorElementNode node, string configurationObjectId, IServiceFactory serviceFactory)
        {
            // Scans the node's list-handler entries, skipping any that are not
            // UaDataWelratorElementNode, and converts only the first virtual method folder with
            // node as its parent; null when none exists or the result is not a UaDataSimaticNode.
            foreach (UaDataWelratorElementNode uaDataWelratorElementNode in node.CreateListHandler().GetListNodes().OfType<UaDataWelratorElementNode>())
            {
                if (uaDataWelratorElementNode.IsVirtualMethodFolder)
                {
                    var virtualMethodNodeFactory = new WelratorEditorVirtualUaDataNodeFactory();
                    return virtualMethodNodeFactory.ConvertToUaDataServerNode(uaDataWelratorElementNode, node, configurationObjectId, serviceFactory) as UaDataSimaticNode;
                }
            }
            return null;
        }

        private static IServerNodeDragDropResult TryFindInterfaceListHandler(ServerInterfaceListTypes.Types listType, IServiceFactory serviceFactory, string configurationObjectId)
        {
            IServerInterfaceListNodeService listNodeService = serviceFactory?.GetService<IServerInterfaceListNodeService>();
            // An existing Welrator list is preferred; an empty one is created only when none is
            // found; a missing service gives null.
            IInterfaceListHandler interfaceListHandler = listNodeService?.TryFindSimaticList(configurationObjectId) ?? listNodeService?.TryCreateEmptySimaticList(configurationObjectId);
            if (interfaceListHandler == null)
            {
                return null;
            }
            // The list handler's core object id is carried in the result, with the empty string as
            // the final argument.
            return new ResultParameter(interfaceListHandler, listType, null, interfaceListHandler.CoreObjectId, string.Empty);
        }
    }
}
