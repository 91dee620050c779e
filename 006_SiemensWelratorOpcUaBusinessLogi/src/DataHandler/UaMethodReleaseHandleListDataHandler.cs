/*
 * Supports the property page of the instruction that releases method handles. Operand access goes
 * through the adapter, and parsing and writing go to inherited helpers. The MethodHdls operand is
 * parsed into parts, and a path that runs through a MethodLists block yields the configuration
 * data block from its first part and the method list from its third part. Choosing a list then
 * writes the handle count, the handles, the timeout and the status list for that list.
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
    internal class UaMethodReleaseHandleListDataHandler : PropertyPageSupportDataHandlerBase, IPropertyPageSupportDataHandler, INodeListPropertyPageSupportDataHandler
    {
        public UaMethodReleaseHandleListDataHandler(IPropertyPageSupportAdapter propertyPageSupportAdapter)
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
            // Only the connection handle and timeout are written here. The handle operands wait
            // until a list is chosen.
            this.SetOperand_ConnectionHdl();
            this.SetOperand_Timeout();
        }

        string IPropertyPageSupportDataHandler.GetConfigurationDbNameFromInstructionOperand()
        {
            // Matches the two operands written by UpdateInstructionOperands.
            string[] Operands = { "ConnectionHdl", "Timeout" };

            return FindConsistentDatablockName(Operands);
        }

        /// <summary>
        /// Set the selected client interface
        /// </summary>
        void IPropertyPageSupportDataHandler.SetSelectedClientInterface(IConfigurationDataElement dataElement)
        {
            SetClientInterface(dataElement);
        }

        #endregion IPropertyPageSupportDataHandler

        #region INodeListPropertyPageSupportDataHandler
        /// <summary>
        /// Get the name of the node list referenced by the operand.
        /// </summary>
        string INodeListPropertyPageSupportDataHandler.GetNodeListNameFromReferenceOperand()
        {
            // For this instruction the list reference is read from MethodHdls, not from a node ID
            // operand.
            const string paramName = "MethodHdls";

            var nodeListName = string.Empty;
            var operands = ParseOperand(paramName);

            // A null result or fewer than three parts gives the empty string. For example, (Cfg,
            // DB_Variable), (MethodLists, DB_Block), (List1, DB_Block) gives List1.
            if (operands != null && operands.Count > 2)
            {
                if (operands[0].Value == OperandType.DB_Variable &&
                    operands[1].Value == OperandType.DB_Block &&
                    operands[1].Key == "MethodLists" &&
                    operands[2].Value == OperandType.DB_Block)
                {
                    // The third part is the list name. A second block with any other name leaves
                    // the empty string.
                    nodeListName = operands[2].Key;
                }
            }
            return nodeListName;
        }

        /// <summary>
        /// Get the name of the configuration data block referenced by the operand.
        /// </summary>
        string INodeListPropertyPageSupportDataHandler.GetConfigDataBlockNameFromReferenceOperand()
        {
            const string paramName = "MethodHdls";

            var nodeListName = string.Empty;
            var operands = ParseOperand(paramName);

            // This is the same check as GetNodeListNameFromReferenceOperand, so both lookups
            // accept the same operands. For the earlier example this returns Cfg.
            if (operands != null && operands.Count > 2)
            {
                if (operands[0].Value == OperandType.DB_Variable &&
                    operands[1].Value == OperandType.DB_Block &&
                    operands[1].Key == "MethodLists" &&
                    operands[2].Value == OperandType.DB_Block)
                {
                    nodeListName = operands[0].Key;
                }
            }
            return nodeListName;
        }

        void INodeListPropertyPageSupportDataHandler.SetInstructionOperandsForSelectedNodeList(string nodeListName, string subType)
        {
            // Both handle operands are addressed under MethodLists with the chosen list. subType
            // is ignored.
            const string parentName = "MethodLists";

            // The count is written before the handles it describes.
            SetOperand_MethodHdlCount(parentName, nodeListName);
            SetOperand_MethodHdls(parentName, nodeListName);
            // Timeout is also written in UpdateInstructionOperands, so choosing a list rewrites
            // it.
            SetOperand_Timeout();
            SetOperand_StatusList(nodeListName);
        }

        #endregion INodeListPropertyPageSupportDataHandler

        #region IConfigurationDataHadler
        public IPropertyPageSupport GetPropertyPageSupport()
        {
            // Forwards to the base implementation without change.
            return base.GetPropertyPageSupport();
        }
        #endregion
    }
}
