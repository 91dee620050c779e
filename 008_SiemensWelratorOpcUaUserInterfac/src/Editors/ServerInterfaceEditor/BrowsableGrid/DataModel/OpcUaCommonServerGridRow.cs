/*
 * Represents one row of the server editor grid, wrapping a data node. Construction points the node
 * at this row as its host and at the parent row's node as its parent, so the node tree follows the
 * row tree. Child rows come from an OpcUaServerChildCollection that shares this row's service
 * provider. Cell values come from a new OpcUaServerEditorPropertyContainer on each request.
 * RefreshAttributes copies two node properties back into the row.
 */
using System;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.CommonServices.ClipboardService;
using Siemens.Welrator.OpcUa.BusinessLogic;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.UserInterface.Clipboard;
using Siemens.Welrator.OpcUa.UserInterface.Editors.Common.BrowsableGrid.DataModel.Row;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ServerInterfaceEditor.BrowsableGrid.DataBinding;
using Siemens.Welrator.OpcUa.UserInterface.Services;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ServerInterfaceEditor.BrowsableGrid.DataModel
{
   internal class OpcUaCommonServerGridRow : CommonGridRow
   {
      /// <summary>
      /// Domain-logic provider handed down from the grid or parent collection and passed on
      /// unchanged to child rows.
      /// </summary>
      private readonly IServiceProvider m_ServiceProvider;

      #region Construction

      public OpcUaCommonServerGridRow(IDataNode node, IBrowsable parent, IClipboardRenderer clipboardRenderer, IServiceProvider serviceProvider)
          : base(node, parent, clipboardRenderer)
      {
         m_Node.Host = this;
         // GetParentsDataNode reads Parent, which the base constructor has already set by this
         // point; a parent that is not a server row gives a null parent node.
         m_Node.Parent = GetParentsDataNode();
         m_ServiceProvider = serviceProvider;
      }

      #endregion

      #region Public methods

      /// <summary>
      /// Only UaDataServerNode rows are refreshed; any other node kind returns without changes. The
      /// two values are read from the node by name and written through SetAttribute using the same
      /// names.
      /// </summary>
      public void RefreshAttributes()
      {
         var node = DataNode as UaDataServerNode;

         if (node == null)
         {
            return;
         }

         SetAttribute("DataBlockDataType", node.GetPropertyValue("DataBlockDataType"));
         SetAttribute("LocalData", node.GetPropertyValue("LocalData"));
      }

      #endregion

      #region Protected methods

      protected override IBrowsableTypeInfo GetBrowsableTypeInfo()
      {
         return new BrowsableTypeInfo<OpcUaCommonServerGridRow>("OpcUaServerEditorGridRow");
      }

      protected override IBrowsableCollection GetChildBrowsableCollection(IBrowsable parent)
      {
         // The child collection gets this row's node as root and this row as parent of each child
         // row.
         return new OpcUaServerChildCollection(m_Node, this, m_ServiceProvider);
      }

      public override IPropertyContainer GetPropertyContainer()
      {
         // A new container is built on every call, so adapters are not kept between requests.
         return new OpcUaServerEditorPropertyContainer(this, m_Node);
      }

      protected override IClipboardSource GetClipboardSource()
      {
         return new ClipboardSource(this);
      }

      protected override string GetResolverId()
      {
         // Rows supply an empty resolver id and identify their resolver only by this type's full
         // name.
         return string.Empty;
      }

      protected override string GetResolversType()
      {
         return typeof(OpcUaCommonServerGridRow).FullName;
      }

      public override object GetService(Type serviceType)
      {
         if (serviceType == typeof(IServiceProvider))
         {
            return m_ServiceProvider;
         }

         if (serviceType == typeof(OpcUa.BusinessLogic.Services.IServerConsistencyCheckService))
         {
            // The consistency check service is looked up on the row's provider rather than on the
            // base row.
            return m_ServiceProvider.GetService(typeof(OpcUa.BusinessLogic.Services.IServerConsistencyCheckService));
         }

         return base.GetService(serviceType);
      }

      protected sealed override IDataNode GetParentsDataNode()
      {
         // Returns null for a top-level row or when the parent is not a server row.
         return (Parent as OpcUaCommonServerGridRow)?.DataNode;
      }

      #endregion
   }
}
