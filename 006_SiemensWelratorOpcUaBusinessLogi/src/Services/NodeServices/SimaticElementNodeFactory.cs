/*
 * Builds element nodes for the navigator tree from either structure items or core objects. Each
 * method first makes an intermediate element node through SimaticElementsNodeService, then wraps
 * it with SimaticElementsNodeService.CreateSimaticElementNode. The configuration object id and
 * service factory given to the constructor are passed to every call, so all nodes from one factory
 * belong to the same server configuration. Any method returns null when the intermediate node
 * cannot be created.
 */
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
namespace Siemens.Welrator.OpcUa.BusinessLogic.Services.NodeServices
{
    internal class SimaticElementNodeFactory
    {
        private readonly string m_ConfigurationObjectId;

        private readonly IServiceFactory m_ServiceFactory;

        /// <summary>
        /// Both arguments are stored as given, with no null or empty check; later calls pass them
        /// on unchanged.
        /// </summary>
        public SimaticElementNodeFactory(string configurationObjectId, IServiceFactory serviceFactory)
        {
            this.m_ServiceFactory = serviceFactory;
            this.m_ConfigurationObjectId = configurationObjectId;
        }

        public UaDataWelratorElementNode CreateSimaticElementNode(
            Automation.DomainServices.StructureProvider.IStructureItem structureItem,
            IElementNode parentNode,
            Automation.ObjectFrame.ICoreObject rootNode)
        {
            var structureItemElementNode = SimaticElementsNodeService.CreateStructureItemElementNode(
                structureItem, parentNode, rootNode, m_ConfigurationObjectId, m_ServiceFactory);
            // A null intermediate node ends the call with null instead of wrapping it, so callers
            // must handle a null result.
            if (structureItemElementNode == null) return null;
            
            return SimaticElementsNodeService.CreateSimaticElementNode(
                structureItemElementNode, m_ConfigurationObjectId);
        }

        public UaDataWelratorElementNode CreateSimaticElementNode(Automation.ObjectFrame.ICoreObject coreObject,
            IElementNode parentNode,
            Automation.ObjectFrame.ICoreObject rootNode)
        {
            // Program block subfolders, program units, tag tables and default tag tables take the
            // core-object path; every other core object is built as a structure item.
            var handling = coreObject.IsProgramBlockSubFolder() || coreObject.IsProgramUnit()
                                                                || coreObject.IsTagTable()
                                                                || coreObject.IsDefaultTagTable();
            if (handling)
            {
                var coreObjectElementNode = SimaticElementsNodeService.CreateCoreObjectElementNode(
                    coreObject, parentNode, rootNode, m_ConfigurationObjectId, m_ServiceFactory);
                if (coreObjectElementNode == null) return null;

                return SimaticElementsNodeService.CreateSimaticElementNode(
                    coreObjectElementNode, m_ConfigurationObjectId);
            }
            else
            {
                var structureItemElementNode = SimaticElementsNodeService.CreateStructureItemElementNode(
                    coreObject, parentNode, rootNode, m_ConfigurationObjectId, m_ServiceFactory);
                if (structureItemElementNode == null) return null;

                return SimaticElementsNodeService.CreateSimaticElementNode(
                    structureItemElementNode, m_ConfigurationObjectId);
            }

        }

        /// <summary>
        /// Unlike the overload above, this skips the type check and always uses the core-object
        /// path, whatever kind of object is passed.
        /// </summary>
        public UaDataWelratorElementNode CreateCoreObjectElementNode(Automation.ObjectFrame.ICoreObject coreObject, IElementNode parentNode, Automation.ObjectFrame.ICoreObject rootNode)
        {
            var elementNode = SimaticElementsNodeService.CreateCoreObjectElementNode(
                coreObject, parentNode, rootNode, m_ConfigurationObjectId, m_ServiceFactory);
            if (elementNode == null) return null;

            return SimaticElementsNodeService.CreateSimaticElementNode(elementNode, m_ConfigurationObjectId);
        }
    }
}
