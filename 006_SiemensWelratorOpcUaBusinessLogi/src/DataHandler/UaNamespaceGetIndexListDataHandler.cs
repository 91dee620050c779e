/*
 * Supports the property page of the instruction that reads namespace indexes. Operand access goes
 * through the adapter, and writing and lookups go to inherited helpers. No node list is involved:
 * refreshing writes six operands, and the configuration data block is looked up across those six
 * names.
 */
using System.Collections.Generic;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Lang.Model.Idents;
using Siemens.Welrator.OpcUa.BusinessLogic.DataElements;
using Siemens.Welrator.OpcUa.BusinessLogic.LanguageEditorSupport;
using Siemens.Welrator.PlcLanguages.TechnologicalService;
using HwInterface2 = Siemens.Welrator.Evvaza.Itf.Interfaces;

namespace Siemens.Welrator.OpcUa.BusinessLogic.DataHandler
{
    internal class UaNamespaceGetIndexListDataHandler : PropertyPageSupportDataHandlerBase, IPropertyPageSupportDataHandler
    {
        public UaNamespaceGetIndexListDataHandler(IPropertyPageSupportAdapter propertyPageSupportAdapter)
            : base(propertyPageSupportAdapter)
        {
        }

        #region IPropertyPageSupportDataHandler
        List<KeyValuePair<string, OperandType>> IPropertyPageSupportDataHandler.ParseInstructionOperand(string paramName)
        {
            return ParseOperand(paramName);
        }

        ICoreObject IPropertyPageSupportDataHandler.EnvironmentTarget()
        {
            return m_PropertyPageSupportAdapter.EnvironmentTarget();
        }

        public string GetInstructionOperand(string opName)
        {
            // Returns null when no adapter is set or the operand has no value.
            return m_PropertyPageSupportAdapter?.GetValue(opName)?.ToString();
        }

        public void SetInstructionOperand(string opName, string val)
        {
            m_PropertyPageSupportAdapter.SetValue(opName, val);
        }

        void IPropertyPageSupportDataHandler.UpdateInstructionOperands()
        {
            // All six operands are written without any list or parent name. The connection handle
            // comes first and the timeout comes last.
            this.SetOperand_ConnectionHdl();
            this.SetOperand_NamespaceIndexes();
            this.SetOperand_NamespaceStatusList();
            this.SetOperand_NamespaceURis();
            this.SetOperand_NamespaceURisCount();
            this.SetOperand_Timeout();
        }

        string IPropertyPageSupportDataHandler.GetConfigurationDbNameFromInstructionOperand()
        {
            // Every operand written in UpdateInstructionOperands is listed here, so the block must
            // be consistent across all six.
            string[] Operands = { "ConnectionHdl", "NamespaceIndexes", "StatusList", "NamespaceUris", "NamespaceUrisCount", "Timeout" };

            return FindConsistentDatablockName(Operands);
        }

        /// <summary>
        /// Set the selected client interface
        /// </summary>
        void IPropertyPageSupportDataHandler.SetSelectedClientInterface(IConfigurationDataElement dataElement)
        {
            // Passes the element straight to SetClientInterface.
            SetClientInterface(dataElement);
        }

        #endregion IPropertyPageSupportDataHandler

        #region IConfigurationDataHadler
        public IPropertyPageSupport GetPropertyPageSupport()
        {
            // Forwards to the base implementation without change.
            return base.GetPropertyPageSupport();
        }
        #endregion
    }
}
