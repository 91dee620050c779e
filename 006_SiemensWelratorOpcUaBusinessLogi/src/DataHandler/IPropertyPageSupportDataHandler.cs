/*
 * Declares the operand access a property page needs for an instruction: getting, parsing and
 * setting named operands, refreshing them, finding the environment target core object and
 * configuration DB name, and selecting a client interface from a configuration data element.
 */
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Lang.Model.Idents;
using Siemens.Welrator.OpcUa.BusinessLogic.DataElements;
using Siemens.Welrator.PlcLanguages.TechnologicalService;
using System.Collections.Generic;

namespace Siemens.Welrator.OpcUa.BusinessLogic.DataHandler
{
    interface IPropertyPageSupportDataHandler
    {
        string GetInstructionOperand(string paramName);
        /// <summary>
        /// Returns a list of name and OperandType pairs, so one parameter can yield several typed
        /// parts.
        /// </summary>
        List<KeyValuePair<string, OperandType>> ParseInstructionOperand(string paramName);
        void SetInstructionOperand(string opName, string val);
        void UpdateInstructionOperands();
        ICoreObject EnvironmentTarget();
        string GetConfigurationDbNameFromInstructionOperand();
        void SetSelectedClientInterface(IConfigurationDataElement dataElement);
        IPropertyPageSupport GetPropertyPageSupport();
    }
}
