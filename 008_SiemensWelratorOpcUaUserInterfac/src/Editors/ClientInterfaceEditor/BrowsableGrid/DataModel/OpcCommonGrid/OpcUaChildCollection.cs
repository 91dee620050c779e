/*
 * Builds the child rows of one node in the common grid: the node's list handler enumerates its
 * child nodes, and each is wrapped in an OpcUaCommonGridRow hung under the given parent. The rows
 * are made once, in the constructor.
 */
using System.Linq;
using Siemens.Automation.Basics.Browsing;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.DataBinding.CommonGrid;
using Siemens.Welrator.OpcUa.UserInterface.Editors.Common.BrowsableGrid.Collections;
using Siemens.Welrator.OpcUa.UserInterface.Editors.Common.BrowsableGrid.DataModel.Row;
using Siemens.Welrator.OpcUa.UserInterface.Services;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.DataModel.OpcCommonGrid
{
	internal class OpcUaChildCollection:StandardBrowsableCollection<CommonGridRow>
	{
		public OpcUaChildCollection(IDataNode node, IBrowsable parent)
		{
			CreateChildRows(node, parent);
		}

		private void CreateChildRows(IDataNode rootNode, IBrowsable parent)
		{
			// Every list node is cast to IDataNode, so a list entry of another type makes the cast
			// throw; an empty list gives an empty collection.
			var listHandler = rootNode.CreateListHandler();
            var childNodes = listHandler.GetListNodes().Cast<IDataNode>();
            foreach (var childNode in childNodes)
			{
				Add(new OpcUaCommonGridRow(childNode, parent, new ClientClipboardRenderer()));
			}
		}
	}
}
