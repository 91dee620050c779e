/*
 * Builds the children of one server grid row. The root node's list handler supplies the child
 * nodes. ServerInterfaceChildCollectionService turns each of them into a server node relative to
 * the root, and that node becomes an OpcUaCommonServerGridRow sharing the same service provider.
 * All rows are created eagerly in the constructor.
 */
using System;
using System.Linq;
using Siemens.Automation.Basics.Browsing;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.OpcUa.UserInterface.Editors.Common.BrowsableGrid.Collections;
using Siemens.Welrator.OpcUa.UserInterface.Editors.Common.BrowsableGrid.DataModel.Row;
using Siemens.Welrator.OpcUa.UserInterface.Services;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ServerInterfaceEditor.BrowsableGrid.DataModel
{
   internal class OpcUaServerChildCollection : StandardBrowsableCollection<CommonGridRow>
   {
      private readonly IServiceProvider m_ServiceProvider;

      #region Construction

      public OpcUaServerChildCollection(IDataNode node, IBrowsable parent, IServiceProvider serviceProvider)
      {
         // Must be assigned before CreateChildRows, which passes it to the service and to every
         // child row.
         m_ServiceProvider = serviceProvider;
         CreateChildRows(node, parent);
      }

      #endregion

      #region Private methods

      private void CreateChildRows(IDataNode rootNode, IBrowsable parent)
      {
         var service  = new ServerInterfaceChildCollectionService(m_ServiceProvider);

         var nodes = rootNode.CreateListHandler().GetListNodes().Cast<IDataNode>();

         // Enumerates the list nodes once, reusing them directly if they already form an array.
         foreach (var dataNode in nodes as IDataNode[] ?? nodes.ToArray())
         {
            Add(new OpcUaCommonServerGridRow(service.CreateServerNode(dataNode, rootNode), parent, new ServerClipboardRenderer(), m_ServiceProvider));
         }
      }

      #endregion
   }
}
