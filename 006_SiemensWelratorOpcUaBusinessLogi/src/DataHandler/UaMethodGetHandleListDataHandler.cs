/*
 * Supports the property page of the instruction that gets method handles. Operand access goes
 * through the adapter, and the inherited helpers do the parsing and writing. Two operands,
 * connection handle and timeout, are refreshed on their own. The MethodNodeIDs operand is parsed
 * into parts, and when those parts run through a MethodLists block, the first part gives the
 * configuration data block and the third gives the method list. Choosing a list then fills the
 * count, object node, method node, handle, namespace and status operands from that list.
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
    internal class UaMethodGetHandleListDataHandler : PropertyPageSupportDataHandlerBase, IPropertyPageSupportDataHandler, INodeListPropertyPageSupportDataHandler
    {
        public UaMethodGetHandleListDataHandler(IPropertyPageSupportAdapter propertyPageSupportAdapter)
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
            // Only the connection handle and timeout are written here. The operands that depend on
            // a method list are written by SetInstructionOperandsForSelectedNodeList once a list
            // is chosen.
            this.SetOperand_ConnectionHdl();
            this.SetOperand_Timeout();
        }

        string IPropertyPageSupportDataHandler.GetConfigurationDbNameFromInstructionOperand()
        {
            // Checks only the two operands from UpdateInstructionOperands, not the ones bound to a
            // list.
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
            // The reference held by MethodNodeIDs decides the result of both lookups in this
            // region.
            const string paramName = "MethodNodeIDs";

            var nodeListName = string.Empty;
            var operands = ParseOperand(paramName);

            // A null result or fewer than three parts leaves the empty string, and any parts after
            // the third are ignored. For example, (Cfg, DB_Variable), (MethodLists, DB_Block),
            // (List1, DB_Block) gives List1.
            if (operands != null && operands.Count > 2)
            {
                if (operands[0].Value == OperandType.DB_Variable &&
                    operands[1].Value == OperandType.DB_Block &&
                    operands[1].Key == "MethodLists" &&
                    operands[2].Value == OperandType.DB_Block)
                {
                    // The third part is returned as the list name. A second block named anything
                    // other than MethodLists gives the empty string.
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
            const string paramName = "MethodNodeIDs";

            var nodeListName = string.Empty;
            var operands = ParseOperand(paramName);

            // This is the same shape check as above, so for a given operand the two lookups
            // succeed or fail together. For the earlier example this returns Cfg.
            if (operands != null && operands.Count > 2)
            {
                if (operands[0].Value == OperandType.DB_Variable &&
                    operands[1].Value == OperandType.DB_Block &&
                    operands[1].Key == "MethodLists" &&
                    operands[2].Value == OperandType.DB_Block)
                {
                    // The first part, the DB_Variable entry, is returned as the data block name.
                    nodeListName = operands[0].Key;
                }
            }
            return nodeListName;
        }

        void INodeListPropertyPageSupportDataHandler.SetInstructionOperandsForSelectedNodeList(string nodeListName, string subType)
        {
            // Each operand that takes a parent is addressed under MethodLists together with the
            // chosen list name. subType is not used.
            const string parentName = "MethodLists";

            SetOperand_MethodCount(parentName, nodeListName);
            SetOperand_ObjectNodes(parentName, nodeListName);
            SetOperand_MethodNodes(parentName, nodeListName);
            SetOperand_MethodHdls(parentName, nodeListName);
            // The namespace operands take neither the parent nor the list name, and the status
            // list takes only the list name.
            SetOperand_NamespaceIndexCount();
            SetOperand_NamespaceIndexes();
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
