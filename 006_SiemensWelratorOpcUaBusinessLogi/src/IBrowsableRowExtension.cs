/*
 * Reads the IDataNode service of a browsable row and, for most members, casts it to
 * UaDataWelratorElementNode, so a row without such a node gives null, or an empty string for the
 * core object id.
 */
#region Using directives

using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.OpcUa.BusinessLogic.Grid;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;

#endregion

namespace Siemens.Welrator.OpcUa.BusinessLogic
{
	internal static class IBrowsableRowExtension
	{
		public static bool HasElementNode(this IBrowsableRow r)
		{
			return GetDataNode<UaDataWelratorElementNode>(r) != null;
		}

		public static string GetCoreObjectId(this IBrowsableRow r)
		{
			var dataNode = GetDataNode<UaDataWelratorElementNode>(r);
			return dataNode == null ? string.Empty : dataNode.GetCoreObjectId();
		}

		/// <summary>
		/// Null comes back both when the row offers no IDataNode and when the node is not a T.
		/// </summary>
		public static T GetDataNode<T>(this IBrowsableRow r) where T : class
		{
			var dataNode = r.GetService<IDataNode>();
			return dataNode as T;
		}

		public static IElementNode GetElementNode(this IBrowsableRow r)
		{
			return GetDataNode<UaDataWelratorElementNode>(r)?.ElementNode;
		}

		public static ISimaticInterfaceElementRow GetSimaticInterfaceElementRow(this IBrowsableRow r)
		{
			return r.GetService<ISimaticInterfaceElementRow>();
		}

		/// <summary>
		/// Does the same cast as GetDataNode inline and returns null for a row without an element
		/// node.
		/// </summary>
		public static uint[] LidPath(this IBrowsableRow r)
		{
			var node = r.GetService<IDataNode>() as UaDataWelratorElementNode;
			return node?.LidPath;
		}
	}
}
