/*
 * Builds the child rows shown beneath an OPC UA node. A method node gets one virtual row for each
 * of its argument-list variables. A variable holding arguments gets one row per argument of its
 * parent method. Any other node gets one row per ordinary child. The public entry points cast the
 * incoming IDataNode to IUaDataNode, pick the case and hand off to private builders. The overloads
 * that take serviceFactory and configurationObjectId wrap each argument row in a UaDataServerNode,
 * while the others return bare UaDataArgumentNode rows. Most failure paths return null rather than
 * an empty list.
 */
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.Base.Types;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services.NodeServices
{
    internal class MethodNodeService
    {
        /// <summary>
        /// The caller supplies the node set and instance separately; only the node itself is
        /// type-checked, and a non-IUaDataNode yields null. The method test runs before the
        /// arguments test, and anything matching neither falls through to the plain children.
        /// </summary>
        public static List<UaDataNode> GetChildRowsOfArguments(IDataNode node, UaNodeSet uaNodeSet, UaInstance uaInstance)
        {
            var uaDataNode = node as IUaDataNode;
            if (uaDataNode == null)
            {
                return null;
            }
            if (IsMethod(uaDataNode))
            {
                return CreateVirtualChildRows(uaNodeSet, uaInstance);
            }
            else if (IsVariableWithArguments(uaInstance))
            {
                return CreateVirtualMethodParameterRows(uaNodeSet, uaInstance);
            }
            else
            {
                return CreateCommonChildRows(uaNodeSet, uaInstance);
            }
        }
        /// <summary>
        /// Unlike the other overloads, this one handles only the argument-variable case and returns
        /// null for methods and ordinary nodes. The service factory and configuration id are passed
        /// through so each argument row comes back wrapped as a server node.
        /// </summary>
        public static List<UaDataNode> CreateChildRowsOfArguments(IDataNode node, IServiceFactory serviceFactory, string configurationObjectId)
        {
            var uaDataNode = node as IUaDataNode;
            var uaInstance = uaDataNode?.UaInstance as UaInstance;
            if (uaInstance == null)
            {
                return null;
            }
            // uaDataNode cannot be null here, because a non-null uaInstance was read from it.
            var uaNodeSet = uaDataNode.UaNodeSet as UaNodeSet;
            if (uaNodeSet == null)
            {
                return null;
            }
            if (IsVariableWithArguments(uaInstance))
            {
                return CreateVirtualMethodParameterRows(uaNodeSet, uaInstance, serviceFactory, configurationObjectId);
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Uses the same dispatch as GetChildRowsOfArguments, but takes both the instance and the
        /// node set from the node itself, returning null when either is missing or of the wrong
        /// type.
        /// </summary>
        public static List<UaDataNode> CreateChildRowsOfArguments(IDataNode node)
        {
            var uaDataNode = node as IUaDataNode;
            var uaInstance = uaDataNode?.UaInstance as UaInstance;
            if (uaInstance == null)
            {
                return null;
            }
            var uaNodeSet = uaDataNode.UaNodeSet as UaNodeSet;
            if (uaNodeSet == null)
            {
                return null;
            }
            if (IsMethod(uaDataNode))
            {
                return CreateVirtualChildRows(uaNodeSet, uaInstance);
            }
            else if (IsVariableWithArguments(uaInstance))
            {
                return CreateVirtualMethodParameterRows(uaNodeSet, uaInstance);
            }
            else
            {
                return CreateCommonChildRows(uaNodeSet, uaInstance);
            }
        }
        /// <summary>
        /// Reports false for anything that does not carry a UaInstance.
        /// </summary>
        public static bool IsVariableWithArguments(IDataNode node)
        {
            var uaInstance = (node as IUaDataNode)?.UaInstance as UaInstance;
            if (uaInstance == null)
            {
                return false;
            }
            // The cast to object makes overload resolution pick the private object overload
            // instead of this public one.
            return IsVariableWithArguments((object)uaInstance);
        }
        private static List<UaDataNode> CreateVirtualMethodParameterRows(UaNodeSet uaModel, UaInstance uaNode, IServiceFactory serviceFactory, string configurationObjectId)
        {
            if (uaModel == null)
            {
                return null;
            }
            if (uaNode == null)
            {
                return null;
            }
            // The argument variable must sit directly under a node that the node set resolves to a
            // UaMethod; otherwise no rows are produced.
            var method = uaModel.Lookup(uaNode.UaParentId) as UaMethod;
            if (method == null)
            {
                return null;
            }
            var variable = uaNode as UaVariable;
            if (variable == null)
            {
                return null;
            }
            // The match is a case-insensitive substring test, so "InputArguments" uppercases to
            // "INPUTARGUMENTS" and matches. Input is tested first, so a name containing both words
            // is treated as input; a name containing neither yields null.
            if (variable.BrowseName.Name.ToUpper(CultureInfo.InvariantCulture).Contains("INPUTARGUMENTS"))
            {
                // OfType re-types the list as UaDataNode, dropping any element that is not one.
                return CreateMethodsInputParameter(variable, uaModel, method, serviceFactory, configurationObjectId).OfType<UaDataNode>().ToList();
            }
            else if (variable.BrowseName.Name.ToUpper(CultureInfo.InvariantCulture).Contains("OUTPUTARGUMENTS"))
            {
                return CreateMethodsOutputParameter(variable, uaModel, method, serviceFactory, configurationObjectId).OfType<UaDataNode>().ToList();
            }
            return null;
        }
        /// <summary>
        /// Follows the same lookup and name test as the overload above, but builds unwrapped
        /// argument rows.
        /// </summary>
        private static List<UaDataNode> CreateVirtualMethodParameterRows(UaNodeSet uaModel, UaInstance uaNode)
        {
            if (uaModel == null)
            {
                return null;
            }
            if (uaNode == null)
            {
                return null;
            }
            var method = uaModel.Lookup(uaNode.UaParentId) as UaMethod;
            if (method == null)
            {
                return null;
            }
            var variable = uaNode as UaVariable;
            if (variable == null)
            {
                return null;
            }
            if (variable.BrowseName.Name.ToUpper(CultureInfo.InvariantCulture).Contains("INPUTARGUMENTS"))
            {
                return CreateMethodsInputParameter(variable, uaModel, method).OfType<UaDataNode>().ToList();
            }
            else if (variable.BrowseName.Name.ToUpper(CultureInfo.InvariantCulture).Contains("OUTPUTARGUMENTS"))
            {
                return CreateMethodsOutputParameter(variable, uaModel, method).OfType<UaDataNode>().ToList();
            }
            return null;
        }
        /// <summary>
        /// The rows come from the method's own input argument list, not from the variable's
        /// Arguments, and each row is bound to the variable that displays it. There is one server
        /// node per argument, with the final constructor argument passed as null.
        /// </summary>
        private static List<UaDataServerNode> CreateMethodsInputParameter(UaVariable variable, UaNodeSet uaModel, UaMethod method, IServiceFactory serviceFactory, string configurationObjectId)
        {
            var inputArgumentVariable = method.GetInputArguments();
            if (inputArgumentVariable == null)
            {
                return null;
            }
            return inputArgumentVariable.Arguments.Select(argument => new UaDataServerNode(
                new UaDataArgumentNode(variable, argument, isInputArgument: true, isOutputArgument: false), serviceFactory,
                configurationObjectId, null)).ToList();
        }
        /// <summary>
        /// Mirrors the input version, setting the output flag instead.
        /// </summary>
        private static List<UaDataServerNode> CreateMethodsOutputParameter(UaVariable variable, UaNodeSet uaModel, UaMethod method, IServiceFactory serviceFactory, string configurationObjectId)
        {
            var outputArgumentVariable = method.GetOutputArguments();
            if (outputArgumentVariable == null)
            {
                return null;
            }
            return outputArgumentVariable.Arguments.Select(argument => new UaDataServerNode(
                new UaDataArgumentNode(variable, argument, isInputArgument: false, isOutputArgument: true), serviceFactory, 
                configurationObjectId, null)).ToList();
        }
        /// <summary>
        /// Produces one bare argument node per input argument of the method, in list order, or null
        /// when the method has no input argument list.
        /// </summary>
        private static List<UaDataArgumentNode> CreateMethodsInputParameter(UaVariable variable, UaNodeSet uaModel, UaMethod method)
        {
            var inputArgumentVariable = method.GetInputArguments();
            if (inputArgumentVariable == null)
            {
                return null;
            }
            return inputArgumentVariable.Arguments.Select(argument => new UaDataArgumentNode(
                variable, argument, isInputArgument: true, isOutputArgument: false)).ToList();
        }
        /// <summary>
        /// Produces one bare argument node per output argument of the method, or null when the
        /// method has no output argument list.
        /// </summary>
        private static List<UaDataArgumentNode> CreateMethodsOutputParameter(UaVariable variable, UaNodeSet uaModel, UaMethod method)
        {
            var outputArgumentVariable = method.GetOutputArguments();
            if (outputArgumentVariable == null)
            {
                return null;
            }
            return outputArgumentVariable.Arguments.Select(argument => new UaDataArgumentNode(
                variable, argument, isInputArgument: false, isOutputArgument: true)).ToList();
        }
        /// <summary>
        /// Returns true only when the node's instance is actually a UaMethod object.
        /// </summary>
        private static bool IsMethod(IUaDataNode uaNode)
        {
            if (uaNode.UaInstance as UaMethod != null)
            {
                return true;
            }
            return false;
        }
        private static List<UaDataNode> CreateVirtualChildRows(UaNodeSet uaModel, UaInstance uaNode)
        {
            // Only return the virtual children for methods
            var method = uaNode as UaMethod;
            if (method == null)
            {
                return null;
            }
            // The result holds at most two rows, input first and then output, each flagged so
            // later code can tell them apart.
            var retVal = new List<UaDataNode>();
            var inputArgumentVariable = method.GetInputArguments();
            if (inputArgumentVariable != null)
            {
                retVal.Add(new UaDataNode(uaModel, inputArgumentVariable) { IsInputArgument = true });
            }
            var outputArgumentVariable = method.GetOutputArguments();
            if (outputArgumentVariable == null)
            {
                // With no output list, the result is the input row alone; a method with neither
                // list gets null, not an empty list.
                return retVal.Count > 0 ? retVal : null;
            }
            retVal.Add(new UaDataNode(uaModel, outputArgumentVariable) { IsOutputArgument = true });
            return retVal;
        }
        // For the case that the UaModel (uaModel.json) does not contain
        // a method node with that id
        private static List<UaDataNode> CreateCommonChildRows(UaNodeSet uaModel, UaInstance uaNode)
        {
            // Produces one row per direct child, in the order of the Children collection.
            return uaNode.Children.Select(child => new UaDataNode(uaModel, child)).ToList();
        }
        /// <summary>
        /// Returns true only when the instance reports IsVariable, is in fact a UaVariable, and has
        /// a non-null, non-empty Arguments collection. An instance that reports IsVariable but is
        /// not a UaVariable gives false.
        /// </summary>
        private static bool IsVariableWithArguments(object uaInstance)
        {
            if ((uaInstance as UaInstance).IsVariable)
            {
                var variable = uaInstance as UaVariable;
                if (variable?.Arguments == null)
                {
                    return false;
                }
                if (variable.Arguments.Count > 0)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
