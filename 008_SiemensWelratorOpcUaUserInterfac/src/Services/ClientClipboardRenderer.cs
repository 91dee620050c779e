using System.Xml;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.Services.NodeServices;

namespace Siemens.Welrator.OpcUa.UserInterface.Services
{
    /// <summary>
    /// Helper class that implements the IClipboardRenderer for AtomicConfiguration objects.
    /// This class is used to create clipboard data objects supporting the drag
    /// and drop and copy/paste operations.
    /// </summary>
    internal class ClientClipboardRenderer : IClipboardRenderer
    {
        /// <summary>
        /// Handles the rendering of an atomic data node into the clipboard xml-document.
        /// </summary>
        /// <param name="objectDescription"> XML-Document to which the information containing
        ///                                  the objects should be written.</param>
        void IClipboardRenderer.Render(XmlWriter objectDescription, IDataNode dataNode)
        {
            // Non-UaDataNode nodes, and nodes that cannot be converted to a list node, write
            // nothing to the clipboard.
            var node = dataNode as UaDataNode;
            if (node == null) return;

            var listNode = NodeFactory.ConvertToListDataNode(node);
            if (listNode == null) return;

            ListDataNodeWriter.Write(objectDescription, listNode);
        }
    }
}
