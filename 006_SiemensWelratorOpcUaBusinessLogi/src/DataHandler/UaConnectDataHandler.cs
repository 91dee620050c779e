/*
 * Links the property page of the connect instruction to PropertyPageSupportDataHandlerBase.
 * Operand values are read and written through the adapter passed to the constructor, and parsing,
 * data block lookup and client interface selection go to inherited helpers. Refreshing the
 * operands writes four of them in a fixed order, and the same four are used to find their shared
 * configuration data block.
 */
using System.Collections.Generic;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Lang.Model.Idents;
using Siemens.Welrator.OpcUa.BusinessLogic.DataElements;
using Siemens.Welrator.OpcUa.BusinessLogic.LanguageEditorSupport;
using Siemens.Welrator.PlcLanguages.TechnologicalService;

namespace Siemens.Welrator.OpcUa.BusinessLogic.DataHandler
{
    internal class UaConnectDataHandler : PropertyPageSupportDataHandlerBase, IPropertyPageSupportDataHandler
    {
        public UaConnectDataHandler(IPropertyPageSupportAdapter propertyPageSupportAdapter)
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
            // Returns null instead of throwing when no adapter is set or the operand has no value.
            // Otherwise it returns the value's text.
            return m_PropertyPageSupportAdapter?.GetValue(opName)?.ToString();
        }

        public void SetInstructionOperand(string opName, string val)
        {
            // Unlike GetInstructionOperand, this uses the adapter without a null check, so an
            // adapter must be present.
            m_PropertyPageSupportAdapter.SetValue(opName, val);
        }

        void IPropertyPageSupportDataHandler.UpdateInstructionOperands()
        {
            // Order of writes: connection handle, then endpoint URL, then session connect info,
            // then timeout. No other operand is touched.
            this.SetOperand_ConnectionHdl();
            this.SetOperand_ServerEndpointUrl();
            this.SetOperand_SessionConnectInfo();
            this.SetOperand_Timeout();
        }

        string IPropertyPageSupportDataHandler.GetConfigurationDbNameFromInstructionOperand()
        {
            // These are the same four operands that UpdateInstructionOperands writes. The result
            // of FindConsistentDatablockName is returned unchanged.
            string[] Operands = { "ConnectionHdl", "ServerEndpointUrl", "SessionConnectInfo", "Timeout" };
            
            return FindConsistentDatablockName(Operands);
        }

        /// <summary>
        /// Set the selected client interface
        /// </summary>
        void IPropertyPageSupportDataHandler.SetSelectedClientInterface(IConfigurationDataElement dataElement)
        {
            // Passes the element straight to SetClientInterface without filtering it.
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
