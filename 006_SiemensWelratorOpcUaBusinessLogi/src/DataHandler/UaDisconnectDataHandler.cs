/*
 * Supports the property page of the disconnect instruction, whose operands handled here are
 * ConnectionHdl and Timeout. Selecting a client interface stores the block names, and
 * UpdateInstructionOperands then points both operands into that configuration block.
 * GetConfigurationDbNameFromInstructionOperand reads them back and returns the block only when
 * both operands agree. The other members pass operand reads, writes and parsing to the adapter or
 * the base class.
 */
using System.Collections.Generic;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Features;
using Siemens.Welrator.OpcUa.BusinessLogic.DataElements;
using Siemens.Welrator.OpcUa.BusinessLogic.Features;
using Siemens.Welrator.OpcUa.BusinessLogic.LanguageEditorSupport;
using Siemens.Welrator.OpcUa.BusinessLogic.WelratorDataAdapter;
using Siemens.Welrator.OpcUa.DataHandler;
using Siemens.Welrator.PlcLanguages.TechnologicalService;
using Siemens.Welrator.Lang.IdentManager.DOL.Ident;
using Siemens.Welrator.Lang.Model.Idents;

namespace Siemens.Welrator.OpcUa.BusinessLogic.DataHandler
{
    internal class UaDisconnectDataHandler : PropertyPageSupportDataHandlerBase, IPropertyPageSupportDataHandler
    {
        public UaDisconnectDataHandler(IPropertyPageSupportAdapter propertyPageSupportAdapter) : base(propertyPageSupportAdapter)
        {
        }

        List<KeyValuePair<string, OperandType>> IPropertyPageSupportDataHandler.ParseInstructionOperand(string paramName)
        {
            return ParseOperand(paramName);
        }

        ICoreObject IPropertyPageSupportDataHandler.EnvironmentTarget()
        {
            return m_PropertyPageSupportAdapter.EnvironmentTarget();
        }
        /// <summary>
        /// Returns null when the adapter or the stored value is null; otherwise returns the value's
        /// string form.
        /// </summary>
        public string GetInstructionOperand(string opName)
        {
            return m_PropertyPageSupportAdapter?.GetValue(opName)?.ToString();
        }
        public void SetInstructionOperand(string opName, string val)
        {
            m_PropertyPageSupportAdapter.SetValue(opName, val);
        }

        /// <summary>
        /// Uses the block name from the last SetSelectedClientInterface call. Before any such call,
        /// both operands get an empty quoted block name.
        /// </summary>
        void IPropertyPageSupportDataHandler.UpdateInstructionOperands()
        {
            SetOperand_ConnectionHdl();
            SetOperand_Timeout();
        }

        /// <summary>
        /// Empty unless ConnectionHdl and Timeout both start with the same data block.
        /// </summary>
        string IPropertyPageSupportDataHandler.GetConfigurationDbNameFromInstructionOperand()
        {
            var paramNames = new[] {"ConnectionHdl", "Timeout"};
            return FindConsistentDatablockName(paramNames);
        }

        void IPropertyPageSupportDataHandler.SetSelectedClientInterface(IConfigurationDataElement dataElement)
        {
            SetClientInterface(dataElement);
        }

        public IPropertyPageSupport GetPropertyPageSupport()
        {
            return base.GetPropertyPageSupport();
        }
    }
}
