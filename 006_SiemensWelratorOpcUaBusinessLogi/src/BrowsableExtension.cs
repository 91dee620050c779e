#region Using directives

using System.Collections.Generic;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;

#endregion

namespace Siemens.Welrator.OpcUa.BusinessLogic
{
	internal static class BrowsableExtension
	{
		/// <summary>
		/// Helper method to obtain the collection of children from an IBrowsable
		/// </summary>
		/// <param name="b">input browsable</param>
		/// <returns>enumerable set of children of the input browsable</returns>
		public static IEnumerable<IBrowsable> Children(this IBrowsable b)
		{
			var node = b.GetService<IDataNode>() as UaDataWelratorElementNode;
			// Returns null, not an empty sequence, when the browsable has no element node.
			return node?.Children;
		}

		/// <summary>
		/// Helper method to check if a IBrowsable has children
		/// </summary>
		/// <param name="b">input browsable</param>
		/// <returns>boolean result if the input browsable has children</returns>
		public static bool HasChildren(this IBrowsable b)
		{
			var node = b.GetService<IDataNode>() as UaDataWelratorElementNode;
			return node != null && node.HasChildren;
		}

		public static string GetCoreObjectId(this IBrowsable b)
		{
			var node = b.GetService<IDataNode>() as UaDataWelratorElementNode;
			// Empty string, never null, when there is no element node.
			return node == null ? string.Empty : node.GetCoreObjectId();
		}
	}
}
