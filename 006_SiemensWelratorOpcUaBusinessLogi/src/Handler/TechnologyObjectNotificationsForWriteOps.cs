/*
 * Keeps stored OPC UA mappings in step with technology-object changes. OnModelChange wraps each
 * change set in a ChangesetReader and builds a new StoreMappingHandler around it, so the handler
 * works only on the current change. Attribute changes, additions or deletions on a symbol go to
 * UpdateMember, and processing ends there. Every other change dispatches on the model change type.
 * A deleted object's mappings are removed, and mappings are stored again for an object whose
 * attributes changed.
 */
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Notification;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;

using Siemens.Welrator.OpcUa.BusinessLogic.Grid;
using Siemens.Welrator.OpcUa.BusinessLogic.Notifications;

using Siemens.Welrator.PlcLanguages.DataBlocks.PlcOPCStateMapping;

using Siemens.Welrator.PlcLanguages.Public.BlockInterface;
using Siemens.Welrator.PlcLanguages.Public.BlockInterfaceExtensions;

using System;
using System.Collections.Generic;
using System.Linq;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Handler
{
    /// <summary>
    /// Notification handler for technology object write operations
    /// </summary>
    internal class TechnologyObjectNotificationsForWriteOps : CommonWelratorNotificationHandler
    {
        private const string s_Name = "Name";
        /// <summary>
        /// Null until the first notification. OnModelChange replaces it each time, so the private
        /// helpers must run only after that.
        /// </summary>
        private IStoreMappingHandler m_StoreMappingHandler;

        /// <summary>
        /// Kept so that each new StoreMappingHandler is built with the same service.
        /// </summary>
        private IOpcUaService m_OpcUaService;
        #region Constructor

        public TechnologyObjectNotificationsForWriteOps(string configurationObjectId, 
            IServiceProvider viewServiceProvider, IOpcUaService opcUaService, 
            WelratorInterfaceNodeTypes nodeType, IGridService gridService)
            : base(configurationObjectId, 
                 opcUaService?.ServiceFactory,
                 viewServiceProvider, 
                 nodeType, 
                 gridService)
        {
            m_StoreMappingHandler = null;
            this.m_OpcUaService = opcUaService;
        }
        #endregion

        public override void OnModelChange(Dictionary<string, object> changeSet, bool fromUndoRedo)
        {
            Changeset = new ChangesetReader(changeSet);
           
            m_StoreMappingHandler = new StoreMappingHandler(m_ConfigurationObjectId, m_OpcUaService, Changeset);
            #region Attribute Änderungen an Symbol

            // Symbol-level attribute flags take precedence: when any of the three is set, the
            // model-level dispatch below is skipped.
            if (Changeset.HasAttributeChanged || Changeset.HasAttributeAdded || Changeset.HasAttributeDeleted)
            {
                UpdateMember(Changeset.DataBlock);
                return;
            }
            #endregion          
            UpdateModel();
        }
        #region Properties

        private ChangesetReader Changeset { get; set; }
        #endregion

    

        #region Private methods

        /// <summary>
        /// Update Members (key Values of Members) after a symbol was changed (name,user constant)
        /// </summary>
        /// <param name="dataBlock"></param>
        private void UpdateMember(ICoreObject dataBlock)
        {
            if (dataBlock == null)
            {
                return;
            }
            // Only changed attributes update mappings, and only when the event names an affected
            // member; added or deleted attributes reach this method but store nothing.
            if (Changeset.HasAttributeChanged)
            {
                var eventArgs = Changeset?.ChangedEventArgs;
                if (eventArgs?.Member == null)
                {
                    return;
                }
                m_StoreMappingHandler.StoreMappingsForMembers(dataBlock, eventArgs);
            }
        }


        private static bool IsArrayElement(IMember member)
        {
            return member.IsArrayOrArrayElement();
        }

        private static bool IsStruct(IMember member)
        {
            return member.IsStruct();
        }
        
        /// <summary>
        /// Update the stored mappings after a technology object was deleted or its attributes were changed
        /// </summary>
        private void UpdateModel()
        {
            var modelChangeType = Changeset.ModelChangeType;
            // Deleted and UndoRedoDelete are handled the same way, using only the first removed
            // link; other change types do nothing.
            switch (modelChangeType)
            {
                case ModelChangeTypes.Deleted:
                    DeleteDataBlock(Changeset.RemovedLinkedObjects.FirstOrDefault());
                    break;
                case ModelChangeTypes.UndoRedoDelete:
                    DeleteDataBlock(Changeset.RemovedLinkedObjects.FirstOrDefault());
                    break;

                case ModelChangeTypes.AttributeChanged:
                    AddOrChangeAttributeFromDataBlock();
                    break;
            }
        }

        private void DeleteDataBlock(ILinkChange linkChange)
        {
            if (linkChange == null)
            {
                return;
            }
            // Only a link marked as removed triggers cleanup; its destination is the object whose
            // entry and mappings are dropped.
            if (!linkChange.IsRemoved)
            {
                return;
            }

            m_StoreMappingHandler.RemoveTechnologyObjectFromDictionaryAndStoreMappings(linkChange.LinkDestination);
        }    

        private void AddOrChangeAttributeFromDataBlock()
        {
            // A change set without a technology object stores nothing.
            ICoreObject dataBlock = Changeset.TechnologyObject;
            if (dataBlock == null)
            {
                return;
            }
            m_StoreMappingHandler.StoreMappingsForTechnologyObjects(dataBlock);
        }
     
        #endregion
    }
}
