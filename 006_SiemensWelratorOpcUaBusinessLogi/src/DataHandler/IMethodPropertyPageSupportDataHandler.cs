/*
 * Declares two operations: one writes a method list node and its index into the instruction
 * operands, and the other reads the method index back from the reference operand.
 */
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;

namespace Siemens.Welrator.OpcUa.BusinessLogic.DataHandler
{
    interface IMethodPropertyPageSupportDataHandler
    {
        void SetInstructionOperandsForSelectedMethod(ListDataNode method, int index);
        int GetMethodIndexFromReferenceOperand();
    }
}
