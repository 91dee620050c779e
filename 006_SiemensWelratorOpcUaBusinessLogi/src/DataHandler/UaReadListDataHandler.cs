/*
 * Supports the property page of the instruction that reads values through a read list. The
 * NodeHdlCount operand is parsed into parts: its first part names the configuration data block and
 * its third part names the list. The list name is only returned when the path runs through a
 * ReadLists block. Choosing a list writes handles, status, timestamps and the value variable,
 * always under ReadLists.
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
    internal class UaReadListDataHandler : PropertyPageSupportDataHandlerBase, IPropertyPageSupportDataHandler, INodeListPropertyPageSupportDataHandler
    {
        public UaReadListDataHandler(IPropertyPageSupportAdapter propertyPageSupportAdapter)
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
            // Only the connection handle and timeout are written here. The operands bound to the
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
            const string paramName = "NodeHdlCount";

            var nodeListName = string.Empty;
            var operands = ParseOperand(paramName);

            // A null result or fewer than three parts gives the empty string. For example, (Cfg,
            // DB_Variable), (ReadLists, DB_Block), (Nodes1, DB_Block) gives Nodes1.
            if (operands != null && operands.Count > 2)
            {
                if (operands[0].Value == OperandType.DB_Variable &&
                    operands[1].Value == OperandType.DB_Block &&
                    operands[1].Key == "ReadLists" &&
                    operands[2].Value == OperandType.DB_Block)
                {
                    // Only ReadLists is accepted as the second block here, while the data block
                    // lookup below also accepts WriteLists. For a path through WriteLists, this
                    // method returns the empty string but that lookup still returns the first
                    // part.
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
            const string paramName = "NodeHdlCount";

            var nodeListName = string.Empty;
            var operands = ParseOperand(paramName);

            if (operands != null && operands.Count > 2)
            {
                // Accepts ReadLists or WriteLists. For the earlier example this returns Cfg.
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
            // The parent is fixed to ReadLists, and subType is ignored.
            const string parentType = "ReadLists";
            
            // The count is written before the handles it describes.
            SetOperand_NodeHdlCount(parentType, nodeListName);
            SetOperand_NodeHdls(parentType, nodeListName);
            SetOperand_NodeStatusList(nodeListName);
            // The timestamps and variable operands take only the list name, like the status list.
            SetOperand_TimeStamps(nodeListName);
            SetOperand_Variable(nodeListName);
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
