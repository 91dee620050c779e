/*
 * Turns a navigation tree of configuration pages into global-search entries for configuration
 * properties. CreateParameterDisplayInfos gets page nodes from CreatePages, which walks the whole
 * tree and keeps only nodes whose HostedPropertyNames is not null. For each page, it turns the
 * hosted property names into ParameterDisplayInfo entries whose view path is the ResourceIds of
 * that node's full path.
 */
using System.Collections.Generic;
using System.Linq;
using Extensions = Siemens.Welrator.Tech.TmBase.Utilities.Extensions;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.Tech.TechModules.Resources;
using Siemens.Welrator.Tech.TmBase.Utilities;

namespace Siemens.Welrator.Tech.TmBase.GlobalSearch
{
	internal static class GlobalSearch
	{
		internal class SecondaryNavigationNode
		{
			public SecondaryNavigationNode(string resourceId, IEnumerable<SecondaryNavigationNode> children = null, IEnumerable<string> propertyPaths = null)
			{
				ResourceId = resourceId;
				Children = children;
				// Null names are dropped; a null propertyPaths leaves HostedPropertyNames null, so
				// CreatePages treats the node as a grouping node rather than a page.
				HostedPropertyNames = propertyPaths?.WhereNotNull(); 
			}

			public string ResourceId { get; private set; }
			public IEnumerable<SecondaryNavigationNode> Children { get; private set; }
			public IEnumerable<string> HostedPropertyNames { get; private set; }
		}

		internal static List<IParameterDisplayInfo> CreateParameterDisplayInfos(SecondaryNavigationNode pagesNode, IPropertyContainer configurationProperties)
		{
			List<IParameterDisplayInfo> result = new List<IParameterDisplayInfo>();
			foreach (NodeInfo<SecondaryNavigationNode> item in CreatePages(pagesNode))
			{
				string[] path = item.FullPath.Select(node => node.ResourceId).ToArray();
				// A property is listed only if it is enabled, browsable and its localizable name
				// has a ResourceId; any other property maps to null and is filtered out.
				IEnumerable<ParameterDisplayInfo<CommonResource>> parameterDisplayInfoList =
					from propName in item.Node.HostedPropertyNames
					select configurationProperties[propName]
						into property
					where property.Enable && property.Browsable
					let multiLang = property.GetLocalizableName()
					select multiLang?.ResourceId != null
						? new ParameterDisplayInfo<CommonResource>(property.PropertyName, multiLang.ResourceId, path)
						: null
						into pdi
					where pdi != null
					select pdi;
				result.AddRange(parameterDisplayInfoList);
			}
			return result;
		}

		private static IEnumerable<NodeInfo<SecondaryNavigationNode>> CreatePages(SecondaryNavigationNode configPageNode)
		{
			return from n in NodeInfo<SecondaryNavigationNode>.GetRecursive(configPageNode, node => node.Children)
				where n.Node.HostedPropertyNames != null
				select n;
		}
	}
}
