/*
 * Builds node information objects from three sources: an imported UaInstance, a project node of
 * type UaDataSimaticNode, or a method Argument. A project node that carries a UaInstance goes down
 * the instance path. Otherwise its flags pick an object, data type, variable or method
 * description, and InitializeUaNodeInfo fills in browse name, display name and description. The
 * instance path copies attributes, node id, write mask and localized texts directly from the
 * instance. Lists are filled through CopyListTo, which clears the target first, so copied values
 * replace defaults instead of adding to them.
 */
using System;
using Siemens.Welrator.OpcUa.Base.Types;
using Siemens.Welrator.OpcUa.Base.Builder;
using System.Collections.Generic;
using System.Linq;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Nodes.UaInformation
{
    internal static class UaNodeInformationFactory
    {
        /// <summary>
        /// These names are compared with string.CompareOrdinal, so matching is exact and
        /// case-sensitive.
        /// </summary>
        private const string s_InputArguments = "InputArguments";
        private const string s_Object = "Object";
        private const string s_Argument = "Argument";
        private const string s_ArrayArgument= "Array of Argument";
        private const string s_Struct = "Struct";
        /// <summary>
        /// A null instance gives null; a null node type is passed on as an empty string.
        /// </summary>
        public static UaNodeInformation Create(UaInstance uaInstance, string nodeType)
        {
            if (uaInstance==null)
            {
                return null;
            }

            return CreateUaInstanceInformation(uaInstance, nodeType??string.Empty);
        }

        public static UaNodeInformation Create(UaDataSimaticNode node)
        {
            if (node?.UaInstance != null)
            {
                // If UaInstance is not a UaInstance, the cast yields null and the result is null;
                // the node's own flags are not used as a fallback.
                return Create(node.UaInstance as UaInstance, node.NodeType);
            }

            return CreateWelratorNodeInformation(node);
        }

        /// <summary>
        /// Goes directly to the variable path; unlike the other overloads, this path sets no Id or
        /// WriteMask.
        /// </summary>
        public static UaNodeInformation Create(Argument arg, string nodeType)
        {
            return CreateUaVariableInfo(arg, nodeType);
        }

        private static UaNodeInformation CreateUaVariableInfo(Argument arg, string nodeType)
        {
            // nodeType becomes the data type text, and the setter strips any array prefix. The
            // structure flag and the encoding id fall back to false and null when the argument has
            // no DataType.
            var info = new UaVariableInformation()
            {
                BrowseName = arg.Name,
                ValueRank = arg.ValueRank,
                DataTypeString = nodeType,
                IsStructure = arg.DataType?.IsStructure ?? false,
                DataTypeId = arg.DataTypeId,
                DataTypeEncodingId = arg.DataType?.HasEncodingRef?.RefNodeId
            };

            // The display name is the argument name with no locale, and the descriptions are
            // replaced by copies of the argument's texts.
            info.AddDisplayName(arg.Name);
            CopyListTo(arg.ArrayDimensions, info.ArrayDimensions);
            CopyListTo(arg.Descriptions, info.Descriptions);

            return info;
        }

        private static UaNodeInformation CreateWelratorNodeInformation(UaDataSimaticNode welratorNode)
        {
            if (welratorNode == null)
            {
                return null;
            }

            // The checks run in order, so a node flagged both as an object and as a variable is
            // described as an object. A nested child of a variable-like node becomes a data type
            // entry, and a node that matches no flag falls back to an object.
            if (welratorNode.IsObject || welratorNode.IsFolder)
            {
                return CreateUaObjectInfo(welratorNode);
            }

            if (welratorNode.IsVariable || welratorNode.IsStruct || welratorNode.IsArray || welratorNode.IsTag)
            {
                if (welratorNode.IsNestedChild)
                {
                    return CreateUaDataTypeInfo(welratorNode);
                }
                else
                {
                    return CreateUaVariableInfo(welratorNode);
                }  
            }

            if (welratorNode.IsMethod)
            {
                return CreateUaMethodInfo(welratorNode);
            }

            return CreateUaObjectInfo(welratorNode);
        }

        private static UaNodeInformation CreateUaObjectInfo(UaDataSimaticNode node)
        {
            return node != null ? InitializeUaNodeInfo(new UaObjectInformation() { IsFolder = node.IsFolder }, node) : null;
        }

        private static UaNodeInformation CreateUaMethodInfo(UaDataSimaticNode node)
        {
            return node != null ? InitializeUaNodeInfo(new UaMethodInformation() { LocalData = node.LocalData }, node) : null;
        }

        private static UaNodeInformation CreateUaDataTypeInfo(UaDataSimaticNode node)
        {
            if (node==null)
            {
                return null;
            }

            var dataTypeInfo = new UaDataTypeInformation()
            {
                ValueRank = node.ValueRank,
                IsStructure = node.IsStruct
            };

            // Example: a struct node with LocalData "UDT_A" and NodeType "Struct" gets
            // "UDT_A.Struct"; with empty LocalData it keeps the plain NodeType. All other nodes
            // use WelratorDataType.
            if (node.IsStruct && (node.IsNestedChild || string.CompareOrdinal(node.NodeType, s_Struct) == 0))
            {
                // For Struct, add the UDT name as prefix to the struct name, and then use as the structure name, e.g. STRUCT ==> UDT_UA_Simulate.BYTESTRUCT
                dataTypeInfo.DataTypeString = string.IsNullOrEmpty(node.LocalData) ? node.NodeType : $"{node.LocalData}.{node.NodeType}";
            }
            else
            {
                dataTypeInfo.DataTypeString = node.WelratorDataType;
            }

            return InitializeUaNodeInfo(dataTypeInfo, node);
        }

        private static UaNodeInformation CreateUaVariableInfo(UaDataSimaticNode node)
        {
            // Nodes typed exactly "Argument" or "Array of Argument" are method arguments and are
            // always read-only.
            var isa = string.CompareOrdinal(node.NodeType, s_ArrayArgument) == 0 || string.CompareOrdinal(node.NodeType, s_Argument) == 0;
            var info = new UaVariableInformation()
            {
                LocalData = node.LocalData,
                IsStructure = node.IsStruct,
                IsArray = node.IsArray
            };

            if (isa)
            {
                info.AccessLevel = (uint)OpcUa.Base.Types.UaVariable.AccessLevelT.ReadOnly;
                info.IsInputArgument = node.IsInputArgument;
                info.IsOutputArgument = node.IsOutputArgument;

                int? childrenCount = node?.Children?.Count();
                var count = childrenCount ?? 0;
                info.DataTypeString = node.WelratorDataType;
                // An argument with child nodes becomes a one-dimensional array sized by the child
                // count; 3 children, for example, give ValueRank 1 and ArrayDimensions [3]. The
                // node itself is changed too: its ValueRank becomes 1 and its NodeType becomes the
                // data type, so a later call on the same node no longer takes the argument branch.
                if (count > 0)
                {
                    info.ValueRank = node.ValueRank = 1;
                    
                    info.ArrayDimensions.Add((uint)count);
                    node.NodeType = info.DataTypeString = node.WelratorDataType;
                }
                else
                {
                    info.ValueRank = node.ValueRank;
                }
            }
            else
            {
                // Non-argument variables take their access level from the node and are never
                // marked as input or output arguments.
                info.AccessLevel = (uint)node.NodeAccessLevel;
                info.IsInputArgument = false;
                info.IsOutputArgument = false;
                info.ValueRank = node.ValueRank;
                // For Struct, the first level node, use the UDT name as the structure name, e.g. STRUCT ==> UA_Simulate
                if (node.IsStruct && node.NodeType == s_Struct)
                {
                    info.DataTypeString = string.IsNullOrEmpty(node.LocalData) ? node.NodeType : node.LocalData;
                }
                else
                {
                    // Arrays take the element type from WelratorDataType; other variables use
                    // NodeType.
                    info.DataTypeString = node.IsArray ? node.WelratorDataType : node.NodeType;
                }

                // A null or empty dimension array leaves ArrayDimensions empty, and
                // DisplayTypeString then shows a plain type.
                if (node.ArrayDimensions != null && node.ArrayDimensions.Length > 0)
                {
                    foreach (var dim in node.ArrayDimensions)
                    {
                        info.ArrayDimensions.Add(dim);
                    }
                }
            }

          
            return InitializeUaNodeInfo(info, node);
        }

        private static UaNodeInformation InitializeUaNodeInfo(UaNodeInformation info, UaDataSimaticNode node)
        {
            if (node == null)
            {
                return null;
            }

            if (info==null)
            {
                return null;
            }

            // Objects are named after their data type rather than their browse name. When the
            // chosen text is empty or is exactly "Object", the node name is used instead.
            var browseName = node.IsObject ? node.WelratorDataType: node.BrowseName;
            // It should not allow the BrowseName empty
            if ((string.IsNullOrEmpty(browseName) || string.CompareOrdinal(browseName , s_Object) == 0))
            {
                browseName = node.NodeName;
            }
            info.BrowseName = browseName;
            // The display name is the chosen browse name with no locale; this path sets no Id or
            // WriteMask, unlike the UaInstance overload.
            info.AddDisplayName(browseName);

            if (!string.IsNullOrEmpty(node.Description))
            {
                info.Descriptions.Add(new OpcUa.Base.Types.LocalizedText(null, node.Description));
            }
            return info;
        }

        private static UaNodeInformation CreateUaInstanceInformation(UaInstance uaInstance, string nodeType)
        {
            // Tried in order: variable, method, object. Any other instance kind yields null.
            var uaVar = uaInstance as UaVariable;
            if (uaVar != null)
            {
                return CreateUaVariableInfo(uaVar);
            }

            var uaMethod = uaInstance as UaMethod;
            if (uaMethod != null)
            {
                return CreateUaMethodInfo(uaMethod);
            }

            var uaObject = uaInstance as UaObject;
            if (uaObject == null)
            {
                return null;
            }
            return CreateUaObjectInfo(uaObject);

        }

        private static UaNodeInformation CreateUaMethodInfo(UaMethod uaMethod)
        {
            return uaMethod != null ? InitializeUaNodeInfo(new UaMethodInformation()
            {
                Executable = uaMethod.Executable,
                LocalData = uaMethod?.GetLocalDataExtension()?.ExtensionData
            }, uaMethod) : null;
        }

        private static UaNodeInformation CreateUaObjectInfo(UaObject uaObj)
        {
            return uaObj != null ? InitializeUaNodeInfo(new UaObjectInformation()
            {
                EventNotifier = uaObj.EventNotifier,
                IsFolder = uaObj.IsFolder,
            }, uaObj) : null;
        }

        private static UaNodeInformation CreateUaVariableInfo(UaVariable uaVar)
        {
            if (uaVar == null)
            {
                return null;
            }
            // An argument variable counts as input only when its browse name is exactly
            // "InputArguments"; every other argument variable counts as output.
            var isInputParam = uaVar.IsArgument && string.CompareOrdinal(uaVar.BrowseName.Name, s_InputArguments) == 0;
            var isOutputParam = uaVar.IsArgument && !isInputParam;
            // Argument variables get "Argument" as their type text. Other variables take the
            // display string of their data type, which is null when DataType is missing.
            var info = new UaVariableInformation()
            {
                AccessLevel = uaVar.AccessLevel,
                LocalData = uaVar.GetLocalDataExtension()?.ExtensionData,
                ValueRank = uaVar.ValueRank,
                IsStructure = uaVar.IsStructure,
                IsArray = uaVar.IsArray,
                MinimumSamplingInterval = uaVar.MinimumSamplingInterval,
                IsInputArgument = isInputParam,
                IsOutputArgument = isOutputParam,
                DataTypeString = uaVar.IsArgument? s_Argument: uaVar.DataType?.WelratorDisplayStr,
                DataTypeId = uaVar.DataTypeId,
                DataTypeEncodingId = uaVar.DataType?.HasEncodingRef?.RefNodeId
            };

            CopyListTo(uaVar.ArrayDimensions, info.ArrayDimensions);
            return InitializeUaNodeInfo(info, uaVar);
        }

        private static UaNodeInformation InitializeUaNodeInfo(UaNodeInformation info, UaInstance uaInstance)
        {
            if (info == null || uaInstance == null)
            {
                return null;
            }

            // Display names and descriptions are replaced by new LocalizedText copies, so later
            // edits to the info do not touch the instance's texts.
            info.BrowseName = uaInstance.BrowseName?.Name;
            info.Id = uaInstance.NodeId;
            CopyListTo(uaInstance.DisplayNames, info.DisplayNames);
            CopyListTo(uaInstance.Descriptions, info.Descriptions);
            info.WriteMask = uaInstance.WriteMask;

            return info;
        }

        /// <summary>
        /// Clears the target first, so afterwards the target holds the same values as the source
        /// rather than the source appended to its old contents.
        /// </summary>
        private static void CopyListTo(List<uint> from, List<uint> to)
        {
            to.Clear();

            foreach (uint f in from)
            {
                to.Add(f);
            }
        }

        /// <summary>
        /// Each entry is rebuilt from its locale and text, so the target shares no LocalizedText
        /// objects with the source.
        /// </summary>
        private static void CopyListTo(List<LocalizedText> from, List<LocalizedText> to)
        {
            to.Clear();

            foreach (var f in from)
            {
                to.Add(new LocalizedText(f.Locale, f.Text));
            }
        }
    }
}
