using Siemens.Automation.Basics;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Utilities;
using System;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Nodes
{
   /// <summary>
   /// Data access node, hosting the node list of read/write/method list
   /// </summary>
   internal class DataAccessNode : AbstractTreeViewNode, IDataAccessNode
   {
      private readonly string m_ClientCofigurationObjectId;
      private readonly Siemens.Welrator.OpcUa.BusinessLogic.Base.IOpcUaService m_OpcUaService;
      /// <summary>
      /// The display name comes from the localized resource. The configuration id and service are
      /// kept for the folders created on demand.
      /// </summary>
      public DataAccessNode(string clientConfigurationObjectId, IOpcUaService opcUaService)
         : base(MultiLanguage.Load(() => Siemens.Welrator.OpcUa.Resources.BusinessLogic.DataAccessNode).ToString(), clientConfigurationObjectId)
      {
         m_ClientCofigurationObjectId = clientConfigurationObjectId;
         m_OpcUaService = opcUaService;
      }

      #region ITreeNode

      /// <summary>
      /// Every column shows the localized name except TreeViewEmptyColumn, which stays blank.
      /// </summary>
      public override string GetPropertyValue(string name)
      {
         if (name == "TreeViewEmptyColumn")
         {
            return String.Empty;
         }
         return MultiLanguage.Load(() => Siemens.Welrator.OpcUa.Resources.BusinessLogic.DataAccessNode).ToString();
      }
      
      /// <summary>
      /// Always true: the three folders are created lazily in CreateListHandler.
      /// </summary>
      public override bool HasChildren => true;

      public override object GetService(Type serviceType)
      {
         if (serviceType == typeof(DataAccessNode))
         {
            return this;
         }

         if (serviceType == typeof(MultiLanguageString))
         {
            return new MultiLanguageString(nameof(Siemens.Welrator.OpcUa.Resources.BusinessLogic.DataAccessNode), typeof(Siemens.Welrator.OpcUa.Resources.BusinessLogic));
         }
         return base.GetService(serviceType);
      }
      #endregion

      #region CommonInterfaceNodeListHandler

      /// <inheritdoc />
      public override IInterfaceListHandler CreateListHandler()
      {
         // Creating the folders only once keeps repeated calls from adding duplicate read, write
         // and method folders.
         if (HasElements())
         {
            return this;
         }

         // The folders are added in read, write, method order, which sets their display order.
         AddNode(new ReadListFolderNode(ReadListFolderNode.ReadNodeName(), m_ClientCofigurationObjectId, m_OpcUaService));
         AddNode(new WriteListFolderNode(WriteListFolderNode.ReadNodeName(), m_ClientCofigurationObjectId, m_OpcUaService));
         AddNode(new MethodListFolderNode(MethodListFolderNode.ReadNodeName(), m_ClientCofigurationObjectId, m_OpcUaService));
         return this;
      }

      /// <summary>
      /// Determines wherever the function AddNewNode() is allowed.
      /// Adding nodes to the data access node is not supported.
      /// </summary>
      protected override bool DropAllowed()
      {
         return false;
      }

      /// <summary>
      /// Data access node type don't have a parent,
      /// Therefore no compare function for nodes with the same name
      /// </summary>
      /// <param name="name">Name of the node that has to be renamed</param>
      /// <param name="handler">List that node is located</param>
      public override bool CheckIfNodeWithSameNameExists(string name, IInterfaceListHandler handler)
      {
         return false;
      }

      /// <summary>
      /// Data access node don't have a parent,
      /// Therefore there is no signitur compare function
      /// </summary>
      /// <param name="node">Node to compare with</param>
      public override bool HasCorrectSigniture(object node)
      {
         return true;
      }

      public bool IsDeleteable => false;

      public override object Parent { get; set; }

      public void AddNode(IDataNode node)
      {
         base.AddNode(node);
      }

      #endregion
   }
}
