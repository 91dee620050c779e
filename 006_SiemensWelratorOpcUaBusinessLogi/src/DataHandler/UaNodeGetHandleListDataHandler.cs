/*
 * Supports the property page of the instruction that gets node handles. It serves both read lists
 * and write lists. The NodeIDCount operand is parsed into parts. A path through a ReadLists or
 * WriteLists block yields the configuration data block from its first part and the node list from
 * its third part. Choosing a list writes node IDs, namespace indexes, handles and status under the
 * parent that matches the list's subtype. GetInstructionOperand is implemented explicitly here, so
 * it can be called only through IPropertyPageSupportDataHandler.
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
    internal class UaNodeGetHandleListDataHandler : PropertyPageSupportDataHandlerBase, IPropertyPageSupportDataHandler, INodeListPropertyPageSupportDataHandler
    {
        public UaNodeGetHandleListDataHandler(IPropertyPageSupportAdapter propertyPageSupportAdapter)
            : base(propertyPageSupportAdapter)
        {
        }

        #region IPropertyPageSupportDataHandler
        ICoreObject IPropertyPageSupportDataHandler.EnvironmentTarget()
        {
            return m_PropertyPageSupportAdapter.EnvironmentTarget();
        }

        string IPropertyPageSupportDataHandler.GetInstructionOperand(string opName)
        {
            // Returns null when no adapter is set or the operand has no value.
            return m_PropertyPageSupportAdapter?.GetValue(opName)?.ToString();
        }

        List<KeyValuePair<string, OperandType>> IPropertyPageSupportDataHandler.ParseInstructionOperand(string paramName)
        {
            return ParseOperand(paramName);
        }

        public void SetInstructionOperand(string opName, string val)
        {
            m_PropertyPageSupportAdapter.SetValue(opName, val);
        }

        void IPropertyPageSupportDataHandler.UpdateInstructionOperands()
        {
            // Only the connection handle and timeout are written here. The operands for the node
            // list follow once a list is chosen.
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
            // The reference is taken from NodeIDCount, the count operand written first when a list
            // is chosen.
            const string paramName = "NodeIDCount";

            var nodeListName = string.Empty;
            var operands = ParseOperand(paramName);

            // A null result or fewer than three parts gives the empty string. For example, (Cfg,
            // DB_Variable), (WriteLists, DB_Block), (Nodes1, DB_Block) gives Nodes1, and the same
            // path through ReadLists also gives Nodes1.
            if (operands != null && operands.Count > 2)
            {
                if (operands[0].Value == OperandType.DB_Variable &&
                    operands[1].Value == OperandType.DB_Block &&
                    (operands[1].Key == "ReadLists" || operands[1].Key == "WriteLists") &&
                    operands[2].Value == OperandType.DB_Block)
                {
                    // The third part is the list name. A second block named anything other than
                    // ReadLists or WriteLists leaves the empty string.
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
            const string paramName = "NodeIDCount";

            var nodeListName = string.Empty;
            var operands = ParseOperand(paramName);

            if (operands != null && operands.Count > 2)
            {
                // This is the same check as the list name lookup, so both accept the same
                // operands. For the earlier example this returns Cfg.
                if (operands[0].Value == OperandType.DB_Variable &&
                    operands[1].Value == OperandType.DB_Block &&
                    (operands[1].Key == "ReadLists" || operands[1].Key == "WriteLists") &&
                    operands[2].Value == OperandType.DB_Block)
                {
                    nodeListName = operands[0].Key;
                }
            }
            return nodeListName;
        }

        void INodeListPropertyPageSupportDataHandler.SetInstructionOperandsForSelectedNodeList(string nodeListName, string subType)
        {
            // Only the exact subtype "OpcUa.ClientWriteList" selects WriteLists. Any other value,
            // including null, keeps ReadLists.
            var parentType = "ReadLists";
            if (subType == "OpcUa.ClientWriteList")
            {
                parentType = "WriteLists";
            }
            
            // The count comes first, then the node IDs it counts.
            SetOperand_NodeIDCount(parentType, nodeListName);
            SetOperand_NodeIDs(parentType, nodeListName);
            // The namespace operands are written between the IDs and the handles, and they take no
            // parent or list name.
            SetOperand_NamespaceIndexCount();
            SetOperand_NamespaceIndexes();
            SetOperand_NodeHdls(parentType, nodeListName);
            // The status list takes only the list name, not the parent.
            SetOperand_NodeStatusList(nodeListName);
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
