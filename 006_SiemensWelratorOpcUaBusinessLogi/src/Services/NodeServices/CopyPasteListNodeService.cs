/*
 * Implements pasting copied data nodes into the client interface list that is currently selected.
 * CanPaste requires a selected list handler and data that is a List of IDataNode, converts its
 * UaDataNode entries to list data nodes and asks a NodeValidator, built for the current list type
 * and handler, whether they may be added. InsertNodes takes the same UaDataNode entries and hands
 * them to the list node service at the given index without checking them again. Entries of other
 * IDataNode types are silently dropped by both.
 */
using System.Collections.Generic;
using System.Linq;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.Feedback;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.Parser;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services.NodeServices
{
    internal class CopyPasteListNodeService : ICopyPasteListNodeService
    {
        #region member

        private readonly IListNodeService m_ListCreator;

        #endregion

        #region construction and destruction

        /// <summary>
        ///     Constructor.
        ///     Preconditions:
        ///     - opcUAService must not be null
        /// </summary>
        /// <param name="opcUaService">Interface to the opc ua service</param>
        public CopyPasteListNodeService(IOpcUaService opcUaService)
        {
            m_ListCreator = opcUaService.ServiceFactory.GetService<IListNodeService>();
        }

        #endregion construction and destruction

        #region implementation of ICopyPasteListNodeService

        bool ICopyPasteListNodeService.CanPaste(object data, out FeedbackArgs errorMessage)
        {
            // Preset to a failure so every early return of false still hands back a feedback
            // object; the validator overwrites it through its own out parameter.
            errorMessage = new FailFeedback();

            var dataNodeListHandler = m_ListCreator.GetSelectedClientInterfaceListHandler();
            if (dataNodeListHandler == null)
                return false;

            var interfaceListType = m_ListCreator.CurrentInterfaceListType();

            // The as cast needs the runtime type List of IDataNode; a List of UaDataNode or an
            // array gives null and the paste is refused.
            var nodeIds = data as List<IDataNode>;
            if (nodeIds == null)
                return false;

            var variables = nodeIds.OfType<UaDataNode>();
            // Reuses the sequence if it already is an array, otherwise materializes it once so the
            // conversion below does not enumerate OfType again.
            var uaDataNodes = variables as UaDataNode[] ?? variables.ToArray();
            var nodes = uaDataNodes.Select(NodeFactory.ConvertToListDataNode).ToList();

            // check if nodes are valid for adding to the list
            var validator = new NodeValidator(interfaceListType, dataNodeListHandler);
            // For example, data with three entries of which two are UaDataNode makes the validator
            // check just those two.
            if (validator.NodesValid(nodes, out errorMessage))
                return true;

            return false;
        }

        void ICopyPasteListNodeService.InsertNodes(object data, int inStartIndex, IGuiUpdater guiUpdater)
        {
            var nodeIds = data as List<IDataNode>;
            if (nodeIds == null)
                return;

            // Filtering matches CanPaste, so the nodes inserted are the same ones that were
            // validated there.
            var nodes = nodeIds.OfType<UaDataNode>().ToList();
            // inStartIndex is passed through unchanged; its meaning and range are left to Insert.
            m_ListCreator.Insert(nodes, inStartIndex, guiUpdater);
        }

        #endregion
    }
}
