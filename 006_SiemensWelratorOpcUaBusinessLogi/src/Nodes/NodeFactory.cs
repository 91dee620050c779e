/*
 * Turns OPC UA data nodes into ListDataNode trees for list views. The public ConvertToListDataNode
 * copies a node's flags and then calls CopyChildren, which chooses how to fill the children by the
 * node's kind. Folders and objects recurse into their non-object children. Methods add their input
 * and output argument nodes. Variables expand either their arguments or their structure fields,
 * and bare arguments expand their data type. CreateDt and the field overload of
 * ConvertToListDataNode share one path list of name/type pairs, pushing and popping entries so
 * each call leaves the list as it found it. A false result from anywhere below makes the top-level
 * conversion return null.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Serialization;
using Siemens.Automation.Basics.Extensions;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Online;
using Siemens.Welrator.OpcUa.Base.Types;


namespace Siemens.Welrator.OpcUa.BusinessLogic.Nodes
{
    static class NodeFactory
    {
        /// <summary>
        /// Passes straight through to WelratorEditorNodeFactory, as does the overload below.
        /// </summary>
        internal static UaDataServerNode ConvertToUaDataNode(UaDataWelratorElementNode node,
            UaDataWelratorElementNode parent, IServiceFactory serviceFactory, string configurationObjectId)
        {
            return WelratorEditorNodeFactory.ConvertToUaDataNode(node, parent, serviceFactory,
                configurationObjectId);
        }

        internal static ListDataNode ConvertToListDataNode(UaDataWelratorElementNode node,
            UaDataWelratorElementNode parent)
        {
            return WelratorEditorNodeFactory.ConvertToListDataNode(node, parent);
        }

        #region List related functions

        internal static ListDataNode ConvertToListDataNode(UaDataNode node)
        {
            ListDataNode toListDataNode;
            if (node == null)
                return null;

            // The parent id is DisplayUaParentId when the instance is a UaInstance, and
            // ParentNodeId otherwise; a null result becomes an empty string.
            string versionFlag = (node.UaInstance as UaInstance)?.DisplayUaParentId ?? node.ParentNodeId;

            toListDataNode = new ListDataNode
            {
                NodeId = node.NodeId,
                NodeType = ((node.WelratorNodeTypeStr == null) ? "" : node.WelratorNodeTypeStr),
                Description = node.Description,
                NodeName = node.NodeName == null ? string.Empty : node.NodeName,
                NodeAccessLevel = node.NodeAccessLevel,
                ParentNodeId = versionFlag == null ? string.Empty : versionFlag,
                IsFolder = node.IsFolder,
                IsVariable = node.IsVariable,
                IsObject = node.IsObject,
                IsProperty = node.IsProperty,
                IsMethod = node.IsMethod,
                IsArgument = node.IsArgument,
                IsInputArgument = node.IsInputArgument,
                IsOutputArgument = node.IsOutputArgument,
                HasValidDataType = node.HasValidDataType,
                IsArray = (node.UaInstance as UaVariable)?.IsArray == true,
                IsStruct = (node.UaInstance as UaVariable)?.IsStructure == true,
                ValueRank = node.ValueRank,
                CorrespondingConfigurationObjectId = node.CorrespondingConfigurationObjectId
            };

            // CopyChildren returns false when it gets a null node or a structure deeper than the
            // CreateDt limit, and in that case the whole node is dropped.
            return CopyChildren(node, toListDataNode) ? toListDataNode : null;
        }

        private static ListDataNode ConvertToListDataNode(UaVariable associatedVar, UaField field,
            UaVariable.AccessLevelT accessLevel, List<KeyValuePair<string, UaDataType>> fieldPath)
        {
            if (field == null)
                return null;

            // The field is pushed onto the path so that GetSimaticTypeStr sees its full location,
            // and it is popped again before returning. The null check above returns before any
            // push.
            fieldPath.Add(new KeyValuePair<string, UaDataType>(field.Name, field.DataType));

            ILocalizedDescription dataTypeHoldingTypeLocalDescriptionCarrier = null;
            // associatedVar is null when the caller expands a bare argument; dataType is then null
            // and NodeType falls back to field.DataTypeSimaticString.
            string dataType = ((UaNode)associatedVar)?.ParentNodeSet.GetSimaticTypeStr(associatedVar, fieldPath, ref dataTypeHoldingTypeLocalDescriptionCarrier, true, field.IsArray);
            // The description comes first from the type that holds the data type, in the current
            // UI culture or else its default text. Only when that is empty is the field's own
            // description used.
            string description = dataTypeHoldingTypeLocalDescriptionCarrier?.GetDescription(System.Globalization.CultureInfo.CurrentUICulture.TextInfo.CultureName) ??
                                dataTypeHoldingTypeLocalDescriptionCarrier?.Description;
            if (string.IsNullOrEmpty(description))
            {
                description = ((ILocalizedDescription)field)?.GetDescription(System.Globalization.CultureInfo.CurrentUICulture.TextInfo.CultureName) ?? field?.Description;
            }

            // IsArray is set when the field is flagged as an array or has ValueRank >= 0. For
            // example, ValueRank 1 gives true and ValueRank -1 gives false unless the flag is set.
            var toListDataNode = new ListDataNode
            {
                NodeId = string.Empty,
                NodeType = dataType ?? field.DataTypeSimaticString,
                Description = description,
                NodeName = field.Name,
                NodeAccessLevel = accessLevel,
                ParentNodeId = string.Empty,
                IsFolder = false,
                IsVariable = true,
                IsObject = false,
                IsProperty = false,
                IsMethod = false,
                IsArgument = false,
                IsInputArgument = false,
                IsOutputArgument = false,
                IsArray = field.IsArray || field.ValueRank >= 0,
                IsStruct = false,
                ValueRank = field.ValueRank
            };
            // HasValidDataType is set only after NodeType has been resolved, so a field with no
            // type string is marked invalid.
            toListDataNode.HasValidDataType = !string.IsNullOrEmpty(toListDataNode.NodeType);
            fieldPath.RemoveAt(fieldPath.Count - 1);

            return toListDataNode;
        }

        /// <summary>
        /// Returns true in every case. Each argument set is wrapped in a UaDataNode whose input or
        /// output flag is copied into the new list node; CopyVariable reads that flag to send the
        /// node to CopyArguments.
        /// </summary>
        private static bool CopyMethod(UaMethod method, ListDataNode toListDataNode)
        {
            var inputArgument = method.GetInputArguments();
            if (inputArgument != null)
            {
                toListDataNode.AddNode(ConvertToListDataNode(new UaDataNode(((UaNode)method).ParentNodeSet, inputArgument)
                {
                    IsInputArgument = true
                }));
            }

            var outputArgument = method.GetOutputArguments();
            if (outputArgument == null)
            {
                return true;
            }

            toListDataNode.AddNode(ConvertToListDataNode(new UaDataNode(((UaNode)method).ParentNodeSet, outputArgument)
            {
                IsOutputArgument = true
            }));

            return true;
        }

        /// <summary>
        /// The direction comes from the browse name, upper-cased with the invariant culture. A name
        /// containing neither marker adds no children but still returns true.
        /// </summary>
        private static bool CopyArguments(UaVariable var, ListDataNode toListDataNode)
        {
            if (var.BrowseName.Name.ToUpper(CultureInfo.InvariantCulture).Contains("INPUTARGUMENTS"))
            {
                foreach (var arg in var.Arguments)
                {
                    // Each Argument is wrapped in a UaDataArgumentNode. Its conversion ends in the
                    // Argument branch of CopyChildren, which expands the argument's type without
                    // an associated variable.
                    toListDataNode.AddNode(ConvertToListDataNode((UaDataNode) new UaDataArgumentNode(var, arg, true, false)));
                }
            }
            else if (var.BrowseName.Name.ToUpper(CultureInfo.InvariantCulture).Contains("OUTPUTARGUMENTS"))
            {
                foreach (var arg in var.Arguments)
                {
                    toListDataNode.AddNode(ConvertToListDataNode((UaDataNode) new UaDataArgumentNode(var, arg, false, true)));
                }
            }
            return true;
        }

        private static bool CreateDt(UaVariable associatedVariable, string browseName, UaDataType dt,
            ListDataNode toListDataNode, List<KeyValuePair<string, UaDataType>> path)
        {
            // Types without field definitions, and enumerations, are leaves and count as success.
            if (dt?.Definition?.Fields == null || dt.IsEnumeration)
            {
                return true;
            }

            // pop counts the entries this call pushed, so that exactly those are removed at the
            // end.
            int pop = 0;
            // This check runs before any push, so a failed call leaves the path unchanged.
            if (path.Count >= 20) // Some Datatypes are recursive and would cause a stackoverflow during Node Creation
            {
                return false;
            }

            // The caller's browse name is used only when a variable is present; otherwise the
            // type's own browse name labels the entry.
            path.Add((!string.IsNullOrEmpty(browseName) && associatedVariable != null)
                ? new KeyValuePair<string, UaDataType>(browseName, dt)
                : new KeyValuePair<string, UaDataType>(dt.BrowseName.Name, dt));

            pop++;

            // At the root of an array variable, the first child element is pushed as well, so
            // field paths address an element. For example, the root pass ends with two entries and
            // pop = 2.
            if (path.Count == 1 && associatedVariable?.HasArrayDimensions == true)
            {
                var child = associatedVariable.FirstChild;
                if (child != null)
                {
                    path.Add(new KeyValuePair<string, UaDataType>(child.BrowseName.Name, child.DataType));
                    pop++;
                }
            }

            foreach (var field in dt.Definition.Fields)
            {
                var fieldNode = ConvertToListDataNode(associatedVariable, field, toListDataNode.NodeAccessLevel, path);
                toListDataNode.AddNode(fieldNode);
                // Each field's own type is expanded below its node, and a false result is passed
                // straight up.
                if (!CreateDt(associatedVariable, field.Name, field.DataType, fieldNode, path))
                {
                    return false;
                }
            }

            while (pop-- > 0)
            {
                path.RemoveAt(path.Count - 1);
            }
            
            return true;
        }

        /// <summary>
        /// Argument handling comes before the structure check, so an argument variable is never
        /// expanded as a structure. An argument variable with no arguments returns true and gets no
        /// children.
        /// </summary>
        private static bool CopyVariable(UaVariable var, ListDataNode toListDataNode)
        {
            // check if this variable is a function argument
            if (var.IsArgument || toListDataNode.IsInputArgument || toListDataNode.IsOutputArgument)
            {
                // ok this is an argument
                return var.Arguments.Count <= 0 || CopyArguments(var, toListDataNode);
            }

            // check if this variable has a structure type
            if (var.IsStructure)
            {
                // Each structure variable starts with an empty path.
                var path = new List<KeyValuePair<string, UaDataType>>();
                return CreateDt(var, var.BrowseName.Name, var.DataType, toListDataNode, path);
            }

            return true;
        }

        internal static bool CopyChildren(UaDataNode fromUaDataNode, ListDataNode toListDataNode)
        {
            // A null on either side is reported as failure.
            if (fromUaDataNode == null || toListDataNode == null)
                return false;

            if (fromUaDataNode.IsObject || fromUaDataNode.IsFolder)
            {
                // Only non-object children are converted, each one recursively.
                var folders = fromUaDataNode.Children.Where(child => !child.IsObject).ToList();
                foreach (var node in folders)
                {
                    var fieldNode = ConvertToListDataNode(node);
                    toListDataNode.AddNode(fieldNode);
                }

                return true;
            }

            var method = fromUaDataNode.UaInstance as UaMethod;
            if (method != null)
            {
                return CopyMethod(method, toListDataNode);
            }

            // test if is a variable
            var var = fromUaDataNode.UaInstance as UaVariable;
            if (var != null)
            {
                bool result = CopyVariable(var, toListDataNode);
                // Once the structure fields exist, descriptions from the source node's children
                // replace those of the fields with the same NodeName.
                if (result && fromUaDataNode.HasChildren)
                {
                    fromUaDataNode.Children.ForEach(node =>
                    {
                        try
                        {
                            // If several fields share a name, SingleOrDefault throws. The
                            // exception is swallowed, so that child's description is simply not
                            // applied.
                            var matchingField = toListDataNode.Children.SingleOrDefault(field => field.NodeName.Equals(node.NodeName));
                            if (matchingField != null)
                            {
                                matchingField.Description = node.Description;
                            }
                        }
                        catch (Exception)
                        {
                        }
                    });
                }

                return result;
            }

            // test if is argument
            var arg = fromUaDataNode.UaInstance as Argument;
            // This is the remaining case. If the instance is not an Argument, the data type is
            // null and CreateDt returns true with no children.
            var path = new List<KeyValuePair<string, UaDataType>>();
            return CreateDt(null, arg?.Name, arg?.DataType, toListDataNode, path);
        }

        #endregion

    }
}
