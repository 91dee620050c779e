/*
 * Represents a renamable method-list entry in the interface tree that shows no children. Its
 * display name comes from the core object, with Name as fallback. Renaming through
 * SetPropertyValue hands RenameExistingUdts to StoreCoreNodeName as a callback that sends a
 * list-rename notification to a UdtLinkManager. Duplicate-name checks are delegated to the compare
 * function given at construction.
 */
using System;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.OpcUa.BusinessLogic.Wrapper.Spl;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Nodes
{
   /// <summary>
   /// Representation of a method list for the interface component
   /// </summary>
   internal class MethodList : AbstractTreeViewNode, IMethodList
   {
      /// <summary>
      /// Supplied by the creator. When it is null, CheckIfNodeWithSameNameExists always reports no
      /// duplicate.
      /// </summary>
      private readonly Func<string, IInterfaceListHandler, bool> m_CompareFunc;

      public MethodList(string nodeName, string configurationObjectId, Func<string, IInterfaceListHandler, bool> compareFunc) 
            : base(nodeName, configurationObjectId)
      {
         m_CompareFunc = compareFunc;
      }


      #region Overrides
      public override bool HasChildren => false;
      public override bool CheckIfNodeWithSameNameExists(string name, IInterfaceListHandler handler)
      {
         return m_CompareFunc != null && m_CompareFunc(name, handler);
      }

      public bool IsDeleteable => true;

      public void AddNode(IDataNode node)
      {
         base.AddNode(node);
      }

      public override void SetPropertyValue(string name, object value)
      {
         // The attribute name is ignored, since the list's name is its only editable value, and a
         // non-string value throws InvalidCastException.
         StoreCoreNodeName((string)value, RenameExistingUdts);
      }

      public override void SetPropteryValueWithoutCommand(string name, object value)
      {
         StoreNameOnly((string)value);
      }

      public override string GetPropertyValue(string name)
      {
         var value = ReadCoreNodeName();

         // An empty or missing core name falls back to the handler's Name.
         if (String.IsNullOrEmpty(value))
         {
            value = Name;
         }

         return value;
      }
      #endregion

      #region ITreeNode Members

      /// <summary>
      /// Every given node has a correct signature for a method list
      /// </summary>
      /// <param name="node">Node to compare with</param>
      public override bool HasCorrectSigniture(object node)
      {
        return true;
      }
      #endregion

      #region Helper
      private void RenameExistingUdts(string oldName)
      {
        var configurationObject = ObjectFrameNavigationService.LookupCoreObject(ConfigurationObjectId);
        IUdtLinkManagerService udtLink = new UdtLinkManager(ObjectFrameNavigationService, ServiceProvider.GetService<MultiUserHelper>(), configurationObject);
        // The notification carries this list and its previous name, so linked UDTs can be matched
        // to the renamed list.
        var changeNotification = new UdtLinkNotification(this, oldName, UdtLinkNotificationType.NodeListRename);

        udtLink?.HandleUdtLinkNotification(changeNotification);
      }
      #endregion
   }
}
