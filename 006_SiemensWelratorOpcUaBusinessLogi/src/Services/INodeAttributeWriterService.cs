/*
 * Declares one call that writes a data node's attributes and takes the node's previous name
 * alongside it.
 */
using Siemens.Automation.CommonServices;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services
{
    internal interface INodeAttributeWriterService
    {
        void WriteAttributes(IDataNode dataNode, string oldName);
    }
}
