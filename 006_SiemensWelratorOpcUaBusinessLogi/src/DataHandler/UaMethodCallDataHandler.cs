/*
 * Supports the property page of the method call instruction. It keeps the operands pointed at one
 * method in a method list of the configuration block and at the matching user-data elements. The
 * MethodHdl operand is the anchor: the node list name, the configuration block name and the method
 * index are all recovered by parsing it. SetInstructionOperandsForSelectedMethod reads the list
 * name from MethodHdl before rewriting it. Selecting a node list points MethodHdl at element 0,
 * and selecting a method then sets the handle, argument, result and status operands for that
 * method's index.
 */
using System.Collections.Generic;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Features;
using Siemens.Welrator.OpcUa.BusinessLogic.DataElements;
using Siemens.Welrator.OpcUa.BusinessLogic.Features;
using Siemens.Welrator.OpcUa.BusinessLogic.LanguageEditorSupport;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.WelratorDataAdapter;
using Siemens.Welrator.OpcUa.DataHandler;
using Siemens.Welrator.PlcLanguages.TechnologicalService;
using Siemens.Welrator.Lang.IdentManager.DOL.Ident;
using Siemens.Welrator.Lang.IdentManager.DOLExternal.Ident;
using Siemens.Welrator.Lang.Model.Idents;
using System.Linq;

namespace Siemens.Welrator.OpcUa.BusinessLogic.DataHandler
{
    internal class UaMethodCallDataHandler : PropertyPageSupportDataHandlerBase, 
        IPropertyPageSupportDataHandler, 
        INodeListPropertyPageSupportDataHandler,
        IMethodPropertyPageSupportDataHandler
    {

        public UaMethodCallDataHandler(IPropertyPageSupportAdapter propertyPageSupportAdapter) : base(propertyPageSupportAdapter)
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
        public string GetInstructionOperand(string opName)
        {
            return m_PropertyPageSupportAdapter?.GetValue(opName)?.ToString();
        }
        public void SetInstructionOperand(string opName, string val)
        {
            m_PropertyPageSupportAdapter.SetValue(opName, val);
        }

        void IPropertyPageSupportDataHandler.UpdateInstructionOperands()
        {
            SetOperand_ConnectionHdl();
            SetOperand_Timeout();
        }

        string IPropertyPageSupportDataHandler.GetConfigurationDbNameFromInstructionOperand()
        {
            var paramNames = new[] {"ConnectionHdl", "Timeout"};
            return FindConsistentDatablockName(paramNames);
        }

        void IPropertyPageSupportDataHandler.SetSelectedClientInterface(IConfigurationDataElement dataElement)
        {
            SetClientInterface(dataElement);
        }

        /// <summary>
        /// Expects MethodHdl to parse into at least three elements: a Db, then the MethodLists
        /// member, then the list. Returns the third element's name, or empty if the shape differs.
        /// Unlike the block-name lookup below, this does not check the third element's type.
        /// </summary>
        string INodeListPropertyPageSupportDataHandler.GetNodeListNameFromReferenceOperand()
        {
            var result = string.Empty;
            var dataProvider = ParseOperand("MethodHdl");
            if (dataProvider != null && dataProvider.Count > 2)
            {
                if (dataProvider[0].Value == OperandType.Db)
                {
                    if (dataProvider[1].Value == OperandType.ComplexElem)
                    {
                        if (dataProvider[1].Key == "MethodLists")
                        {
                            result = dataProvider[2].Key;
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Uses the same shape check as the node list lookup, plus a ComplexElem check on the list
        /// element, and returns the leading Db name. For a path parsed as Db "Cfg", MethodLists,
        /// "uaFolder", …, the result is "Cfg".
        /// </summary>
        string INodeListPropertyPageSupportDataHandler.GetConfigDataBlockNameFromReferenceOperand()
        {
            var result = string.Empty;
            var dataProvider = ParseOperand("MethodHdl");
            if (dataProvider != null && dataProvider.Count > 2)
            {
                if (dataProvider[0].Value == OperandType.Db)
                {
                    if (dataProvider[1].Value == OperandType.ComplexElem)
                    {
                        if (dataProvider[1].Key == "MethodLists")
                        {
                            if (dataProvider[2].Value == OperandType.ComplexElem)
                            {
                                result = dataProvider[0].Key;
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Points MethodHdl and Status at element 0 of the chosen list and refreshes Timeout. The
        /// argument and result operands keep their previous values.
        /// </summary>
        void INodeListPropertyPageSupportDataHandler.SetInstructionOperandsForSelectedNodeList(
            string nodeListName, string subType)
        {
            var structType = "MethodLists";

            SetOperand_MethodHdl(structType, nodeListName);
            SetOperand_Timeout();
           
            SetOperand_MethodStatus(nodeListName);
        }

        public void SetInstructionOperandsForSelectedMethod(ListDataNode method, int index)
        {
            var structType = "MethodLists";
            var nodeListName = string.Empty;
            // The list name must be read before SetOperand_MethodHdl below rewrites MethodHdl. If
            // the operand does not have the expected shape, the name stays empty and the new
            // operands contain an empty quoted list name.
            var dataProvider = ParseOperand("MethodHdl");
            if (dataProvider != null && dataProvider.Count > 2)
            {
                if (dataProvider[0].Value == OperandType.Db)
                {
                    if (dataProvider[1].Value == OperandType.ComplexElem)
                    {
                        if (dataProvider[1].Key == "MethodLists")
                        {
                            if (dataProvider[2].Value == OperandType.ComplexElem)
                            {
                                nodeListName = dataProvider[2].Key;
                            }
                        }
                    }
                }
            }

            SetOperand_MethodHdl(structType, nodeListName, index);

            // A method with no arguments clears both argument operands and sets MethodResult and
            // Status for the given index before returning.
            if (method == null || !method.HasChildren)
            {
                ClearOperand_InputArguments();
                ClearOperand_OutputArguments();
                SetOperand_MethodResult(nodeListName, index);
                SetOperand_MethodStatus(nodeListName, index);
                return;
            }
            else
            {
                //return value:
                if (method.Children.Count() == 1)
                {
                    // With exactly one child, only the matching argument operand is set and the
                    // other is cleared. Example: a single input-argument child under method
                    // "Start" in list "uaFolder" gives InputArguments
                    // "User"."uaFolder"."Start".Inputs and an empty OutputArguments.
                    SetOperand_MethodResult(nodeListName);
                    if (method.Children.First().IsInputArgument)
                    {
                        SetOperand_InputArguments(nodeListName, method.NodeName);
                        ClearOperand_OutputArguments();
                    }
                    else
                    {
                        ClearOperand_InputArguments();
                        SetOperand_OutputArguments(nodeListName, method.NodeName);
                    }
                }
                else
                {
                    // Two or more children set both argument operands, without checking which
                    // children are inputs or outputs.
                    SetOperand_InputArguments(nodeListName, method.NodeName);
                    SetOperand_OutputArguments(nodeListName, method.NodeName);
                }
            }
            // Any method with children reaches this point, so its result and status end up on the
            // selected index.
            SetOperand_MethodResult(nodeListName, index);
            SetOperand_MethodStatus(nodeListName, index);
        }
      
        public int GetMethodIndexFromReferenceOperand()
        {
            //for "DB_Methodcall.Connection.OpcMapping.MethodLists.\"uaFolder\".MethodHdls[2]" we get 2
            var paramName = "MethodHdl";
            // Takes the last dot-separated segment of the displayed MethodHdl access and strips
            // "MethodHdls" and the brackets. If the operand is not a global access, or what
            // remains is not a number, TryParse leaves 0, which is the same value as a real index
            // 0.
            var split = (m_PropertyPageSupportAdapter.GetIdent(paramName) as IGlobalAccess)?.Display().Split('.');
            var firstAfterSplit =  split?.Last().Replace("MethodHdls", string.Empty).Replace("[", string.Empty).Replace("]", string.Empty);
            System.Int32.TryParse(firstAfterSplit, out int result);
            return result;
        }
        public IPropertyPageSupport GetPropertyPageSupport()
        {
            return base.GetPropertyPageSupport();
        }
    }
}
