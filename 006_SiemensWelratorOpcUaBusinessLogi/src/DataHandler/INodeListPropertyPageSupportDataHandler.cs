/*
 * Reads a node list name and a configuration data block name from the reference operand, and
 * writes instruction operands for a chosen node list and subtype.
 */
namespace Siemens.Welrator.OpcUa.BusinessLogic.DataHandler
{
    interface INodeListPropertyPageSupportDataHandler
    {
        string GetNodeListNameFromReferenceOperand();
        string GetConfigDataBlockNameFromReferenceOperand();
        void SetInstructionOperandsForSelectedNodeList(string nodeListName, string subType);
    }
}
