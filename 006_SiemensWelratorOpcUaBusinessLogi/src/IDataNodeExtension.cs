#region Using directives

using System;
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.DomainServices.StructureProvider;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;

#endregion

namespace Siemens.Welrator.OpcUa.BusinessLogic
{
	internal static class IDataNodeExtension
	{
		/// <summary>
		/// Helper method to browse through each node of a node
		/// </summary>
		/// <param name="node">input data node</param>
		/// <param name="nodeName">name of the children node to be found</param>
		private static Dictionary<string, IInterfaceListHandler> GetDictionary(this IDataNode node, string nodeName)
		{
			// Takes the first dictionary among the list nodes that holds nodeName; null if the
			// handler, its list or a match is missing.
			var handler = node.CreateListHandler();
			var list = handler?.GetListNodes()?.OfType<Dictionary<string, IInterfaceListHandler>>();
			return list?.FirstOrDefault(dictionary => dictionary.ContainsKey(nodeName));
		}

		private static IInterfaceListHandler FindInterfaceListHandler(this IDataNode node, string nodeName)
		{
			var dictionary = node.GetDictionary(nodeName);
			if (dictionary == null)
			{
				return null;
			}
			// A missing key yields null, so FindDataNodes falls back to all children.
			return dictionary.ContainsKey(nodeName) ? dictionary[nodeName] :  null;
		}
		/// <summary>
		/// Helper method to find out the data nodes of the children nodes
		/// </summary>
		/// <param name="node">input data node</param>
		/// <param name="nodeName">name of the children node</param>
		/// <returns>enumerable set of data node objects of the children nodes</returns>
		public static IEnumerable<IDataNode> FindDataNodes(this IDataNode node, string nodeName)
		{
			var handler = node.FindInterfaceListHandler(nodeName);
			// When no named handler exists, every direct child is returned instead, and that
			// fallback can itself be null.
			var result = handler?.GetListNodes().OfType<IDataNode>() ?? node.GetDataNodes();
			return result;
		}

		/// <summary>
		/// Helper method to get the children data nodes
		/// </summary>
		/// <param name="node">input data node</param>
		/// <returns>enumerable set of data node objects of the children nodes</returns>
		public static IEnumerable<IDataNode> GetDataNodes(this IDataNode node)
		{
			var handler = node.CreateListHandler();
			// Null when no list handler can be created; callers using ToList or Select on it will
			// then throw.
			return handler?.GetListNodes().OfType<IDataNode>(); 
		}

		/// <summary>
		/// Helper method to check if the input node has any core object as its children node
		/// </summary>
		/// <param name="node">input data node</param>
		/// <param name="nodeName">name of the children nodes</param>
		/// <returns>boolean result if the node contains any core object as its children node</returns>
		public static bool HasCoreObjects(this IDataNode node, string nodeName)
		{
			var coreObjectNodes = node.FindCoreObjectDataNodes(nodeName);
			// FindCoreObjectDataNodes returns null instead of an empty list when nothing matches.
			return coreObjectNodes != null && coreObjectNodes.Any();
		}

		/// <summary>
		/// Helper method to check if the input node has any core object of a certain given type
		/// </summary>
		/// <param name="node">input data node</param>
		/// <param name="nodeName">name of the children nodes</param>
		/// <param name="typeName">type of the core object</param>
		/// <returns>boolean result if the node has core object of a certain type</returns>
		public static bool HasCoreObjectsOfType(this IDataNode node, string nodeName, string typeName)
		{
			var coreObject = node.FindCoreObjects(nodeName);
			if (coreObject == null)
			{
				return false;
			}
			foreach (var coreObj in coreObject)
			{
				// Compares the full CLR type name exactly, so typeName must be
				// namespace-qualified, for example "A.B.C" rather than "C".
				var type = coreObj.GetType().FullName;
				if (type != null && type.Equals(typeName, StringComparison.InvariantCulture))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Helper method to find out the core objects of the children nodes
		/// </summary>
		/// <param name="node">input data node</param>
		/// <param name="nodeName">name of the children node</param>
		/// <returns>enumerable set of the core objects of the children nodes</returns>
		public static IEnumerable<ICoreObject> FindCoreObjects(this IDataNode node, string nodeName)
		{
			// A null result from FindDataNodes yields an empty result; child nodes without a core
			// object are dropped.
			var dataNodes = (node.FindDataNodes(nodeName) ?? Enumerable.Empty<IDataNode>()).ToList();
			var coObjects = dataNodes.Select(n => n.GetService<ICoreObject>()).ToList();
			var objects = coObjects.Where(co => co != null).ToList();
			return objects;
		}

		/// <summary>
		/// Helper method to find out the core object data node among the children nodes
		/// </summary>
		/// <param name="node">input data node</param>
		/// <param name="nodeName">name of the children node</param>
		/// <returns>enumerable set of data node objects of children nodes having core objects as their sub nodes</returns>
		public static IEnumerable<IDataNode> FindCoreObjectDataNodes(this IDataNode node, string nodeName)
		{
			var childDataNodes = (node.FindDataNodes(nodeName) ?? Enumerable.Empty<IDataNode>()).ToList();
			// Returns all child nodes, not only core-object ones, once at least one child holds a
			// core object; otherwise null.
			var coreNodes = childDataNodes.Select(n => n).Where(IsCoreObject).ToList();
			// check for any sub data nodes containing core objects
			if (!coreNodes.Any())
			{
				return null;
			}
			return childDataNodes;
		}

		/// <summary>
		/// Helper method to check if the data node has core object among its children nodes
		/// </summary>
		/// <param name="node">input data node</param>
		/// <returns>boolean result if the data node has core object among its children nodes</returns>
		public static bool HasNodesCoreObjects(this IDataNode node)
		{
			// A null result from GetDataNodes counts as having no children.
			var objects = (node.GetDataNodes() ?? Enumerable.Empty<IDataNode>()).Select(IsCoreObject).ToList();
			return objects.Any(isCoreObject => isCoreObject);
		}

		/// <summary>
		/// Helper method to check if the data node is a structure element
		/// </summary>
		/// <param name="node">input data node</param>
		/// <returns>boolean result if the data node is a structure element</returns>
		public static bool IsStructureElement(this IDataNode node)
		{
			return node.GetService<IStructureItem>() != null;
		}

		/// <summary>
		/// Helper method to check if the data node is core object or not
		/// </summary>
		/// <param name="node">input data node</param>
		/// <returns>boolean result if the data node is core object or not</returns>
		public static bool IsCoreObject(this IDataNode node)
		{
			return node.GetService<ICoreObject>() != null;
		}

		/// <summary>
		/// Helper method to check if the data node has a UaDataServerNode
		/// </summary>
		/// <param name="node">input data node</param>
		/// <returns>boolean result if the data node has a UaDataServerNode</returns>
		public static bool IsUaDataServerNode( this IDataNode node )
		{
			return node is UaDataServerNode;
		}

		/// <summary>
		/// Helper method to obtain the UaDataServerNode from a data node
		/// </summary>
		/// <param name="node">input data node</param>
		/// <returns>UaDataServerNode</returns>
		public static UaDataServerNode GetUaDataServerNode( this IDataNode node )
		{
			return node as UaDataServerNode;
		}

		/// <summary>
		/// Helper method to check if the data node has a UaDataArgumentNode
		/// </summary>
		/// <param name="node">input data node</param>
		/// <returns>boolean result if the data node has a UaDataArgumentNode</returns>
		public static bool IsUaDataArgumentNode( this IDataNode node )
		{
			return node is UaDataArgumentNode;
		}

		/// <summary>
		/// Helper method to check if the data node has a UaDataSimaticNode
		/// </summary>
		/// <param name="node">input data node</param>
		/// <returns>boolean result if the data node has a UaDataSimaticNode</returns>
		public static bool IsUaDataSimaticNode( this IDataNode node )
		{
			return node is UaDataSimaticNode;
		}

		/// <summary>
		/// Helper method to get the UaDataArgumentNode from a data node
		/// </summary>
		/// <param name="node">input data node</param>
		/// <returns>UaDataArgumentNode</returns>
		public static UaDataArgumentNode GetUaDataArgumentNode( this IDataNode node )
		{
			return node as UaDataArgumentNode;
		}

		/// <summary>
		/// Helper method to get the UaDataSimaticNode from a data node
		/// </summary>
		/// <param name="node">input data node</param>
		/// <returns>UaDataSimaticNode</returns>
		public static UaDataSimaticNode GetUaDataSimaticNode( this IDataNode node )
		{
			return node as UaDataSimaticNode;
		}

		/// <summary>
		/// Helper method to obtain the LidPath from the UaDataSimaticElementNode
		/// </summary>
		/// <param name="node">input data node</param>
		/// <returns>uint array of LidPath</returns>
		public static uint[] LidPath( this IDataNode node )
		{
			// Null both when the node is not an element node and when its LidPath is unset.
			return node.MapType<UaDataWelratorElementNode>()?.LidPath;
		}
		/// <summary>
		/// Helper method to map the data node to the requested node type
		/// </summary>
		/// <param name="node">input data node</param>
		/// <returns>the data node as the requested type, or null</returns>
		public static T MapType<T>( this IDataNode node ) where T : class
		{
			return node as T;
		}
	}
}
