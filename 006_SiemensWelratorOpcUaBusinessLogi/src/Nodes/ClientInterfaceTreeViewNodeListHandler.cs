using System;
using System.Collections.Generic;

using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Nodes
{
   /// <summary>
   /// A node list handler for the ClientInterfaceTreeViewNode.
   /// </summary>
   internal abstract class ClientInterfaceTreeViewNodeListHandler : IInterfaceListHandler
   {
      /// <summary>
      /// The running id of the client configuration object.
      /// </summary>
      private readonly string m_ClientConfigurationObjectId;

      /// <summary>
      /// A list of different object. Here we maintain the nodes of the configuration.
      /// </summary>
      protected List<object> m_InternalList = new List<object>();

      /// <summary>
      /// Initializes a new instance of the <see cref="ClientInterfaceTreeViewNodeListHandler"/> class.
      /// </summary>
      /// <param name="clientConfigurationObjectId">The running id of the client configuration object.</param>
      protected ClientInterfaceTreeViewNodeListHandler(string clientConfigurationObjectId)
      {
         // A fresh GUID per instance, so two handlers never share an Id.
         Guid id = Guid.NewGuid();
         this.Id = id.ToString();
         this.m_ClientConfigurationObjectId = clientConfigurationObjectId;
      }

      /// <summary>
      /// Gets the identifier.
      /// </summary>
      /// <value>
      /// The identifier.
      /// </value>
      public string Id
      {
         get;
      }

      /// <summary>
      /// Gets or sets the core object identifier.
      /// </summary>
      /// <value>
      /// The core object identifier.
      /// </value>
      public string CoreObjectId
      {
         get;
         set;
      }

      /// <summary>
      /// Gets or sets the name.
      /// </summary>
      /// <value>
      /// The name.
      /// </value>
      public string Name
      {
         get;
         set;
      }

      /// <summary>
      /// Determines whether this instance has elements.
      /// </summary>
      /// <returns>
      ///   <c>true</c> if this instance has elements; otherwise, <c>false</c>.
      /// </returns>
      public bool HasElements()
      {
         return this.NumberOfElements() > 0;
      }

      /// <summary>
      /// Gets the number of elements.
      /// </summary>
      /// <returns>
      /// The number of elements.
      /// </returns>
      public int NumberOfElements()
      {
         return this.m_InternalList.Count;
      }

      /// <summary>
      /// Gets the elements.
      /// </summary>
      /// <returns>
      /// The list of elements.
      /// </returns>
      public IReadOnlyCollection<object> GetListNodes()
      {
         return this.m_InternalList;
      }

      /// <summary>
      /// Sets the list nodes.
      /// </summary>
      /// <param name="listNodes">The list of nodes.</param>
      public void SetListNodes(List<object> listNodes)
      {
         // Keeps the caller's list instead of copying it, so later changes to either list are seen
         // by both; null makes the later calls throw.
         this.m_InternalList = listNodes;
      }

      /// <summary>
      /// Adds the node.
      /// </summary>
      /// <param name="anyNode">Any node.</param>
      public void AddNode(object anyNode)
      {
         this.m_InternalList.Add(anyNode);
      }

      /// <summary>
      /// Adds the node at a given position.
      /// </summary>
      /// <param name="anyNode">Any node.</param>
      /// <param name="position">The position.</param>
      public void AddNode(object anyNode, int position)
      {
         // Negative positions are ignored; a position past Count throws from Insert.
         if (position < 0)
         {
            return;
         }

         this.m_InternalList.Insert(position, anyNode);
      }

      /// <summary>
      /// Removes the node.
      /// </summary>
      /// <param name="anyNode">Any node.</param>
      public void RemoveNode(object anyNode)
      {
         // Only nodes from the same client configuration can be removed; others are ignored
         // without error.
         if (!this.HasNodeCorrectSigniture(anyNode))
         {
            return;
         }

         this.m_InternalList.Remove(anyNode);
      }

      /// <summary>
      /// Replace node at old position with a new node.
      /// </summary>
      /// <param name="nodeToReplace">The node to replace.</param>
      /// <param name="newNode">The new node.</param>
      public void ReplaceNode(object nodeToReplace, object newNode)
      {
         if (!this.HasNodeCorrectSigniture(nodeToReplace) || !this.HasNodeCorrectSigniture(newNode))
         {
            return;
         }

         // Compares by reference, so an equal copy does not match.
         var oldPosition = this.m_InternalList.FindIndex(o => o == nodeToReplace);
         if (oldPosition < 0)
         {
            return;
         }

         // The index found above is used again, which keeps the new node in the old slot.
         this.m_InternalList.Remove(nodeToReplace);
         this.m_InternalList.Insert(oldPosition, newNode);
      }

      /// <summary>
      /// Indicates if the drop operation is allowed.
      /// </summary>
      /// <returns>true if allowed</returns>
      public bool IsDropAllowed()
      {
         return this.DropAllowed();
      }

      /// <summary>
      /// Remove all elements.
      /// </summary>
      public void Clear()
      {
         this.m_InternalList.Clear();
      }

      /// <summary>
      /// Check if the object is contained within the list.
      /// </summary>
      /// <param name="value">The value.</param>
      /// <returns>True if the list contains the given object.</returns>
      public bool Contains(object value)
      {
         return this.m_InternalList.Contains(value);
      }

      #region IServiceProvider members

      /// <summary>
      /// Adds the service.
      /// </summary>
      /// <param name="serviceType">Type of the service we add</param>
      /// <param name="service">The service itself.</param>
      public void AddService(Type serviceType, object service)
      {
         // not needed
      }

      /// <summary>
      /// Gets the service.
      /// </summary>
      /// <param name="serviceType">
      /// The type of the service.
      /// </param>
      /// <returns>
      /// The service instance.
      /// </returns>
      public virtual object GetService(Type serviceType)
      {
         return null;
      }
      #endregion

      /// <summary>
      /// Indicates whether the drop is allowed.
      /// </summary>
      /// <returns>true if a drop is allowed.</returns>
      protected abstract bool DropAllowed();

      /// <summary>
      /// Check if the node has the correct signature, using comparison of the client configuration object,
      /// in addtion to the access level that is provided by <see cref="AbstractTreeViewNode"/>.
      /// </summary>
      /// <param name="node">The node.</param>
      /// <returns>True if the object has the correct signature.</returns>
      private bool HasNodeCorrectSigniture(object node)
      {
         var clientInterfaceTreeViewNode = node as AbstractTreeViewNode;
         // Rejects anything that is not an AbstractTreeViewNode or has no configuration id.
         if (string.IsNullOrEmpty(clientInterfaceTreeViewNode?.ConfigurationObjectId))
         {
            return false;
         }

         // A handler made without a configuration id accepts no node for removal or replacement.
         if (string.IsNullOrEmpty(this.m_ClientConfigurationObjectId))
         {
            return false;
         }

         return this.m_ClientConfigurationObjectId == clientInterfaceTreeViewNode.ConfigurationObjectId;
      }

      /// <summary>
      /// Indicate if the list node is an OPC UA Server node used for ReadList, WriteList, or MethodList
      /// </summary>
      /// <param name="node">the list node</param>
      /// <returns>True if the list node is an OPC UA Server node used for ReadList, WriteList, or MethodList </returns>
      private bool IsRelevant(object node)
      {
         // All three type tests must pass together.
         return (this.IsReadListNode(node) && this.IsMethodListNode(node) && this.IsReadWriteNode(node));
      }

      /// <summary>
      /// Indicate if the list node is an OPC UA Server node used for ReadList
      /// </summary>
      /// <param name="node">the list node</param>
      /// <returns>True if the list node is an OPC UA Server node used for ReadList </returns>
      private bool IsReadListNode(object node)
      {
         return node is ReadList;
      }

      /// <summary>
      /// Indicate if the list node is an OPC UA Server node used for MethodList
      /// </summary>
      /// <param name="node">the list node</param>
      /// <returns>True if the list node is an OPC UA Server node used for MethodList </returns>
      private bool IsMethodListNode(object node)
      {
         return node is MethodList;
      }

      /// <summary>
      /// Indicate if the list node is an OPC UA Server node used for WriteList
      /// </summary>
      /// <param name="node">the list node</param>
      /// <returns>True if the list node is an OPC UA Server node used for WriteList </returns>
      private bool IsReadWriteNode(object node)
      {
         return node is WriteList;
      }
   }
}
