/*
 * Provides shared operand handling for instruction property pages. It reads operands back as
 * parsed access paths and writes operand strings that point into the configuration and user-data
 * blocks. Derived handlers first call SetClientInterface to record both block names. They then
 * call SetOperand_ methods, each of which builds a quoted access path and writes it through the
 * adapter's SetValue. FindConsistentDatablockName works in the other direction: it parses existing
 * operands with ParseOperand to recover the configuration block they share.
 */
using System.Collections.Generic;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Features;
using Siemens.Welrator.OpcUa.BusinessLogic.DataElements;
using Siemens.Welrator.OpcUa.BusinessLogic.Features;
using Siemens.Welrator.OpcUa.BusinessLogic.LanguageEditorSupport;
using Siemens.Welrator.OpcUa.BusinessLogic.WelratorDataAdapter;
using static Siemens.Welrator.OpcUa.BusinessLogic.StorageDb;
using Siemens.Welrator.OpcUa.DataHandler;
using Siemens.Welrator.PlcLanguages.TechnologicalService;
using Siemens.Welrator.Lang.IdentManager.DOL.Ident;
using Siemens.Welrator.Lang.IdentManager.DOLExternal.Ident;
using Siemens.Welrator.Lang.Model.Idents;

namespace Siemens.Welrator.OpcUa.BusinessLogic.DataHandler
{
    internal abstract class PropertyPageSupportDataHandlerBase 
    {
        /// <summary>
        /// The adapter through which every operand is read, parsed and written.
        /// </summary>
        protected readonly IPropertyPageSupportAdapter m_PropertyPageSupportAdapter;

        /// <summary>
        /// Both names stay empty until SetClientInterface runs. Operands written before then start
        /// with an empty quoted block name, for example "".Connection.ConnectionHdl.
        /// </summary>
        protected string m_ConfigurationDataBlockName = string.Empty;
        protected string m_UserDataDataBlockName = string.Empty;

        protected PropertyPageSupportDataHandlerBase(IPropertyPageSupportAdapter propertyPageSupportAdapter)
        {
            m_PropertyPageSupportAdapter = propertyPageSupportAdapter;
        }

        /// <summary>
        /// Returns the operand's access path as (name, type class) pairs, in the order of the
        /// ident's access objects. An operand whose ident is not a global access gives an empty
        /// list, never null.
        /// </summary>
        protected List<KeyValuePair<string, OperandType>> ParseOperand(string paramName)
        {
            var dataProvider = new List<KeyValuePair<string, OperandType>>();
            var global = m_PropertyPageSupportAdapter.GetIdent(paramName) as IGlobalAccess;
            if (global != null)
            {
                if (global.AccessObjects.Length > 0)
                {
                    foreach (var accessObject in global.AccessObjects)
                    {
                        dataProvider.Add(new KeyValuePair<string, OperandType>(accessObject.Name, accessObject.Type.TypeClass));
                    }
                }
            }
            return dataProvider;
        }
        /// <summary>
        /// Returns the data block that every listed operand starts with. The result is empty when
        /// the first name is null or empty, when any operand does not start with a Db, or when two
        /// operands name different blocks. Example: if ConnectionHdl and Timeout both parse to
        /// paths that begin with Db "Cfg", the result is "Cfg"; if Timeout begins with Db "Other"
        /// instead, the result is empty.
        /// </summary>
        protected string FindConsistentDatablockName(string[] parameterStrings)
        {
            var dbName = string.Empty;
            if (parameterStrings == null || string.IsNullOrEmpty(parameterStrings[0]))
                return string.Empty;
            var dataProvider = ParseOperand(parameterStrings[0]);

            if (dataProvider == null || dataProvider.Count == 0 || dataProvider[0].Value != OperandType.Db)
            {
                return string.Empty;
            }
            dbName = dataProvider[0].Key;
            // Starts at 1 because the first operand has already fixed dbName.
            for (int i = 1; i < parameterStrings.Length; i++)
            {
                dataProvider = ParseOperand(parameterStrings[i]);

                if (dataProvider == null || dataProvider.Count == 0 ||
                    dataProvider[0].Value != OperandType.Db || dataProvider[0].Key != dbName)
                {
                    return string.Empty;
                }
            }
            return dbName;
        }
        protected IPropertyPageSupport GetPropertyPageSupport()
        {
            return m_PropertyPageSupportAdapter.GetPropertyPageSupport();
        }
        /// <summary>
        /// Must run before the SetOperand_ methods, which read the two block names stored here.
        /// </summary>
        protected void SetClientInterface(IConfigurationDataElement dataElement)
        {
            m_ConfigurationDataBlockName = dataElement.ConfigurationDataBlockName;
            m_UserDataDataBlockName = dataElement.UserDataDataBlockName;
        }

        /// <summary>
        /// With configuration block "Cfg", this writes "Cfg".Connection.ConnectionHdl. The block
        /// name is quoted and the member names are not.
        /// </summary>
        protected void SetOperand_ConnectionHdl()
        {
            m_PropertyPageSupportAdapter.SetValue("ConnectionHdl", "\"" + m_ConfigurationDataBlockName + "\"." + "Connection" + "." + "ConnectionHdl");
        }
        protected void SetOperand_ServerEndpointUrl()
        {
            m_PropertyPageSupportAdapter.SetValue("ServerEndpointUrl", "\"" + m_ConfigurationDataBlockName + "\"." + "Connection" + "." + "ServerEndpointUrl");
        }
        protected void SetOperand_SessionConnectInfo()
        {
            m_PropertyPageSupportAdapter.SetValue("SessionConnectInfo", "\"" + m_ConfigurationDataBlockName + "\"." + "Connection" + "." + "ConnectInfo");
        }

        /// <summary>
        /// Points Timeout at SessionTimeout inside the connection's ConnectInfo, one level below
        /// the element that SetOperand_SessionConnectInfo uses.
        /// </summary>
        protected void SetOperand_Timeout()
        {
            m_PropertyPageSupportAdapter.SetValue("Timeout", "\"" + m_ConfigurationDataBlockName + "\"." + "Connection" + "." + "ConnectInfo" + "." + "SessionTimeout");
        }

        /// <summary>
        /// Example: structType "MethodLists" and list "uaFolder" give
        /// "Cfg".MethodLists."uaFolder".NodeCount. The list name is quoted and the struct type is
        /// not.
        /// </summary>
        protected void SetOperand_NodeHdlCount(string structType, string nodeListName)
        {
            m_PropertyPageSupportAdapter.SetValue("NodeHdlCount",
                "\"" + m_ConfigurationDataBlockName + "\"." + structType + ".\"" + nodeListName + "\"." + "NodeCount");
        }
        protected void SetOperand_NodeHdls(string structType, string nodeListName)
        {
            m_PropertyPageSupportAdapter.SetValue("NodeHdls",
                "\"" + m_ConfigurationDataBlockName + "\"." + structType + ".\"" + nodeListName + "\"." + "NodeHdls");
        }
        /// <summary>
        /// User-data operands start from the user-data block and have no struct type level, for
        /// example "User"."uaFolder" followed by the StorageDb member name.
        /// </summary>
        protected void SetOperand_NodeStatusList(string nodeListName)
        {
            m_PropertyPageSupportAdapter.SetValue("NodeStatusList",
                "\"" + m_UserDataDataBlockName + "\"." + "\"" + nodeListName + "\"." + StorageDb.NodeStatusList);
        }
        protected void SetOperand_TimeStamps(string nodeListName)
        {
            m_PropertyPageSupportAdapter.SetValue("TimeStamps",
                "\"" + m_UserDataDataBlockName + "\"." + "\"" + nodeListName + "\"." + StorageDb.TimeStamps);
        }
        protected void SetOperand_Variable(string nodeListName)
        {
            m_PropertyPageSupportAdapter.SetValue("Variable",
                "\"" + m_UserDataDataBlockName + "\"." + "\"" + nodeListName + "\"." + StorageDb.Variable);
        }
        /// <summary>
        /// Writes the same NodeCount path as SetOperand_NodeHdlCount, but into the NodeIDCount
        /// operand.
        /// </summary>
        protected void SetOperand_NodeIDCount(string structType, string nodeListName)
        {
            m_PropertyPageSupportAdapter.SetValue("NodeIDCount",
                "\"" + m_ConfigurationDataBlockName + "\"." + structType + ".\"" + nodeListName + "\"." + "NodeCount");
        }

        protected void SetOperand_NodeIDs(string structType, string nodeListName)
        {
            m_PropertyPageSupportAdapter.SetValue("NodeIDs",
                "\"" + m_ConfigurationDataBlockName + "\"." + structType + ".\"" + nodeListName + "\"." + "Nodes");
        }

        /// <summary>
        /// Namespace operands have no node list level. The index count and the URI count below both
        /// point at the same NamespaceCount element.
        /// </summary>
        protected void SetOperand_NamespaceIndexCount()
        {
            m_PropertyPageSupportAdapter.SetValue("NamespaceIndexCount",
                "\"" + m_ConfigurationDataBlockName + "\"." + "Namespaces" + "." + "NamespaceCount");
        }
        protected void SetOperand_NamespaceIndexes()
        {
            m_PropertyPageSupportAdapter.SetValue("NamespaceIndexes",
                "\"" + m_ConfigurationDataBlockName + "\"." + "Namespaces" + "." + "ServerNamespaceIndexes");
        }
        protected void SetOperand_NamespaceURisCount()
        {
            m_PropertyPageSupportAdapter.SetValue("NamespaceUrisCount",
                "\"" + m_ConfigurationDataBlockName + "\"." + "Namespaces" + "." + "NamespaceCount");
        }

        protected void SetOperand_NamespaceURis()
        {
            m_PropertyPageSupportAdapter.SetValue("NamespaceUris",
                "\"" + m_ConfigurationDataBlockName + "\"." + "Namespaces" + "." + "NamespaceURIs");
        }
        protected void SetOperand_NamespaceStatusList()
        {
            m_PropertyPageSupportAdapter.SetValue("StatusList",
                "\"" + m_ConfigurationDataBlockName + "\"." + "Namespaces" + "." + "NamespaceStatusList");
        }
        /// <summary>
        /// Writes the MethodCount path into the operand named NodeIDCount.
        /// SetOperand_MethodHdlCount writes the same path into MethodHdlCount.
        /// </summary>
        protected void SetOperand_MethodCount(string structType, string nodeListName)
        {
            m_PropertyPageSupportAdapter.SetValue("NodeIDCount",
                "\"" + m_ConfigurationDataBlockName + "\"." + structType + ".\"" + nodeListName + "\"." + "MethodCount");
        }
        protected void SetOperand_MethodHdlCount(string structType, string nodeListName)
        {
            m_PropertyPageSupportAdapter.SetValue("MethodHdlCount",
                "\"" + m_ConfigurationDataBlockName + "\"." + structType + ".\"" + nodeListName + "\"." + "MethodCount");
        }
        protected void SetOperand_ObjectNodes(string structType, string nodeListName)
        {
            m_PropertyPageSupportAdapter.SetValue("ObjectNodeIDs",
                "\"" + m_ConfigurationDataBlockName + "\"." + structType + ".\"" + nodeListName + "\"." + "ObjectNodes");
        }
        protected void SetOperand_MethodNodes(string structType, string nodeListName)
        {
            m_PropertyPageSupportAdapter.SetValue("MethodNodeIDs",
                "\"" + m_ConfigurationDataBlockName + "\"." + structType + ".\"" + nodeListName + "\"." + "MethodNodes");
        }

        protected void SetOperand_MethodHdls(string structType, string nodeListName)
        {
            m_PropertyPageSupportAdapter.SetValue("MethodHdls",
                "\"" + m_ConfigurationDataBlockName + "\"." + structType + ".\"" + nodeListName + "\"." + "MethodHdls");
        }

        /// <summary>
        /// Writes into the StatusList operand, the same operand SetOperand_NamespaceStatusList
        /// targets, but with a path into the user-data block's method status list.
        /// </summary>
        protected void SetOperand_StatusList(string nodeListName)
        {
            m_PropertyPageSupportAdapter.SetValue("StatusList",
                "\"" + m_UserDataDataBlockName + "\"." + "\"" + nodeListName + "\"." + StorageDb.MethodStatusList);
        }

        /// <summary>
        /// Addresses one element of the MethodHdls array, with index defaulting to 0. Example:
        /// block "Cfg", structType "MethodLists", list "uaFolder" and index 2 give
        /// "Cfg".MethodLists."uaFolder".MethodHdls[2].
        /// </summary>
        protected void SetOperand_MethodHdl(string structType, string nodeListName, int index = 0)
        {
            m_PropertyPageSupportAdapter.SetValue("MethodHdl",
                string.Format("\"{0}\".{1}.\"{2}\".{3}[{4}]",
                m_ConfigurationDataBlockName,
                structType,
                nodeListName,
                "MethodHdls",index));
        }
        /// <summary>
        /// Method arguments are addressed by list name and method name, both quoted. List
        /// "uaFolder" and method "Start" give "User"."uaFolder"."Start".Inputs.
        /// </summary>
        protected void SetOperand_InputArguments(string nodeListName, string methodName)
        {
            m_PropertyPageSupportAdapter.SetValue("InputArguments",
                "\"" + m_UserDataDataBlockName + "\"." +
                "\"" + nodeListName + "\"." + "\"" + methodName + "\"." + "Inputs");
        }
        protected void SetOperand_OutputArguments(string nodeListName, string methodName)
        {
            m_PropertyPageSupportAdapter.SetValue("OutputArguments",
                "\"" + m_UserDataDataBlockName + "\"." +
                "\"" + nodeListName + "\"." + "\"" + methodName + "\"." + "Outputs");
        }
        /// <summary>
        /// Clearing writes an empty string to the operand; it does not remove the operand.
        /// </summary>
        protected void ClearOperand_InputArguments()
        {
            m_PropertyPageSupportAdapter.SetValue("InputArguments", string.Empty);
        }
        protected void ClearOperand_OutputArguments()
        {
            m_PropertyPageSupportAdapter.SetValue("OutputArguments", string.Empty);
        }
        /// <summary>
        /// Appends [index] to the user-data method status list path of the given node list.
        /// MethodResult below has the same shape but uses the result list.
        /// </summary>
        protected void SetOperand_MethodStatus(string nodeListName, int index = 0)
        {
            m_PropertyPageSupportAdapter.SetValue("Status",
                string.Format("\"{0}\".\"{1}\".{2}[{3}]", m_UserDataDataBlockName, nodeListName, StorageDb.MethodStatusList, index));
        }
        protected void SetOperand_MethodResult(string nodeListName, int index = 0)
        {
            m_PropertyPageSupportAdapter.SetValue("MethodResult",
                string.Format("\"{0}\".\"{1}\".{2}[{3}]", m_UserDataDataBlockName, nodeListName, StorageDb.MethodResultList, index));
        }
    }
}
