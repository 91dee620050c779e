/*
 * Turns object-model change events into ObjectModelChangedNotification messages, each carrying a
 * dictionary keyed by NotificationSet constants and sent through the inherited SendNotification.
 * The per-member handlers build that dictionary straight from the sender and its event args. The
 * bulk handlers first filter on the notification type. They then collect the changed configuration
 * ids through EvaluateChangedObjects and offer each id to a fixed chain of category handlers:
 * tags, data blocks, program block subfolders, technology objects and software units. The first
 * handler that returns true claims the id. All lookups go through m_ObjectFrameNavigationService,
 * which this class reads but does not declare.
 */
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Notification;
using Siemens.Welrator.OpcUa.BusinessLogic.Notifications;
using Siemens.Welrator.PlcLanguages.Public.BlockInterface;
using System.Collections.Generic;
using System.Linq;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services
{
    /// <summary>
    /// Holds no state of its own apart from ConfigurationObjectId. SendNotification,
    /// EvaluateChangedObjects and the navigation service all come from CommonNotificationService.
    /// </summary>
    class SimaticInterfaceNotificationService : CommonNotificationService, IDatablockNotificationService
    {
        /// <summary>
        /// Passes the service factory to the base class. Nothing else is initialised here.
        /// </summary>
        public SimaticInterfaceNotificationService(IServiceFactory serviceProvider) : base(serviceProvider)
        {
        }

        /// <summary>
        /// An empty override, so added members produce no notification on the write path.
        /// </summary>
        public override void WriteNotificationHandlerForMemberAdded(object sender, AddedEventArgs e)
        {
        }

        /// <summary>
        /// A sender that is not an ICoreObject is ignored. Otherwise one write notification is sent
        /// with ReadOperation set to false. FolderType is taken from the subtype of the sender's
        /// parent, not from the sender itself.
        /// </summary>
        public override void WriteNotificationHandlerForMemberChanged(object sender, ChangedEventArgs e)
        {
            ICoreObject _sender = sender as ICoreObject;
            if (_sender == null)
            {
                return;
            }

            // The entry whose key and value are both AttributeChanged marks the kind of member
            // change. The read handlers put AttributeAdded or AttributeDeleted in the same slot.
            Dictionary<string, object> parameters = new Dictionary<string, object>()
            {
                 {NotificationSet.FolderType, _sender.GetParent().GetSubType()}
                ,{NotificationSet.DataBlock, _sender}
                ,{NotificationSet.AttributeChangeEvent, e}
                ,{NotificationSet.Action, NotificationSet.AttributeOfDatablock}
                ,{NotificationSet.AttributeChanged, NotificationSet.AttributeChanged} 
                ,{NotificationSet.NotificationType, NotificationType.Write} 
                ,{NotificationSet.ReadOperation, false}
            };

            SendNotification(new ObjectModelChangedNotification(OpcUaNotificationType.OnObjectModelChangedNotification, parameters));
        }

        /// <summary>
        /// An empty override, so deleted members produce no notification on the write path.
        /// </summary>
        public override void WriteNotificationHandlerForMemberDeleted(object sender, DeletedEventArgs e)
        {
        }

        /// <summary>
        /// Has the same shape as the write-changed handler. The differences are the AttributeAdded
        /// marker, NotificationType.Read and ReadOperation set to true.
        /// </summary>
        public override void ReadNotificationHandlerForMemberAdded(object sender, AddedEventArgs e)
        {
            ICoreObject _sender = sender as ICoreObject;
            if (_sender == null)
            {
                return;
            }

            Dictionary<string, object> parameters = new Dictionary<string, object>()
            {
                 {NotificationSet.FolderType, _sender.GetParent().GetSubType()}
                ,{NotificationSet.DataBlock, _sender}
                ,{NotificationSet.AttributeChangeEvent, e}
                ,{NotificationSet.Action, NotificationSet.AttributeOfDatablock}
                ,{NotificationSet.AttributeAdded, NotificationSet.AttributeAdded} 
                ,{NotificationSet.NotificationType, NotificationType.Read} 
                ,{NotificationSet.ReadOperation, true}
            };

            SendNotification(new ObjectModelChangedNotification(OpcUaNotificationType.OnObjectModelChangedNotification, parameters));
        }

        /// <summary>
        /// Matches the write-changed handler entry for entry, except that NotificationType is Read
        /// and ReadOperation is true.
        /// </summary>
        public override void ReadNotificationHandlerForMemberChanged(object sender, ChangedEventArgs e)
        {
            ICoreObject _sender = sender as ICoreObject;
            if (_sender == null)
            {
                return;
            }
            Dictionary<string, object> parameters = new Dictionary<string, object>()
            {
                 {NotificationSet.FolderType, _sender.GetParent().GetSubType()}
                ,{NotificationSet.DataBlock, _sender}
                ,{NotificationSet.AttributeChangeEvent, e}
                ,{NotificationSet.Action, NotificationSet.AttributeOfDatablock}
                ,{NotificationSet.AttributeChanged, NotificationSet.AttributeChanged} 
                ,{NotificationSet.NotificationType, NotificationType.Read} 
                ,{NotificationSet.ReadOperation, true}
            };

            SendNotification(new ObjectModelChangedNotification(OpcUaNotificationType.OnObjectModelChangedNotification, parameters));
        }

        /// <summary>
        /// Sends the read-side notification for a deleted member, with the AttributeDeleted marker.
        /// A sender that is not an ICoreObject is dropped silently.
        /// </summary>
        public override void ReadNotificationHandlerForMemberDeleted(object sender, DeletedEventArgs e)
        {
            ICoreObject _sender = sender as ICoreObject;
            if (_sender == null)
            {
                return;
            }
            Dictionary<string, object> parameters = new Dictionary<string, object>()
            {
                 {NotificationSet.FolderType, _sender.GetParent().GetSubType()}
                ,{NotificationSet.DataBlock, _sender}
                ,{NotificationSet.AttributeChangeEvent, e}
                ,{NotificationSet.Action, NotificationSet.AttributeOfDatablock}
                ,{NotificationSet.AttributeDeleted, NotificationSet.AttributeDeleted} 
                ,{NotificationSet.NotificationType, NotificationType.Read} 
                ,{NotificationSet.ReadOperation, true}
            };

            SendNotification(new ObjectModelChangedNotification(OpcUaNotificationType.OnObjectModelChangedNotification, parameters));
        }

        /// <summary>
        /// Acts only when notificationType is Write. Any other value returns without sending
        /// anything, so this handler and the read handler never process the same call.
        /// </summary>
        public override void NotificationHandlerForWriteUpdates(NotificationType notificationType, ModelChangeTypes modelChangeTypes, IModelChanges modelChanges)
        {
            if (notificationType != NotificationType.Write)
            {
                return;
            }

            HandleBusinessLogicUpdates(modelChangeTypes, modelChanges, notificationType);
        }

        /// <summary>
        /// The read counterpart of the write update handler: only NotificationType.Read reaches
        /// HandleBusinessLogicUpdates.
        /// </summary>
        public override void NotificationHandlerForReadUpdates(NotificationType notificationType, ModelChangeTypes modelChangeTypes, IModelChanges modelChanges)
        {
            if (notificationType != NotificationType.Read)
            {
                return;
            }

            HandleBusinessLogicUpdates(modelChangeTypes, modelChanges, notificationType);
        }

        /// <summary>
        /// Neither read nor written anywhere in this class.
        /// </summary>
        public string ConfigurationObjectId { get; set; }

        #region Notification Helper Functions

        /// <summary>
        /// A null or empty id returns null without any query. The null-conditional call also yields
        /// null when the navigation service is absent. Every category handler treats a null result
        /// as "not handled".
        /// </summary>
        private ICoreObject LookupCoreObject(string id)
        {
            if (string.IsNullOrEmpty(id))
            {
                return null;
            }
            return m_ObjectFrameNavigationService?.LookupCoreObject(id);
        }

        /// <summary>
        /// The ids are produced through the out parameter of EvaluateChangedObjects and returned
        /// unchanged.
        /// </summary>
        private List<string> GetConfigurationIds(ModelChangeTypes modelChangeTypes, IModelChanges modelChanges, NotificationType notificationType)
        {
            List<string> currentItemsId;
            EvaluateChangedObjects(modelChangeTypes, modelChanges, notificationType, out currentItemsId);
            return currentItemsId;

        }

        /// <summary>
        /// The order of the chain decides which notification an id produces. For example, a tag
        /// table whose parent is a tag folder is claimed at the tags step and never reaches the
        /// data block step. An id that no handler claims is dropped without any notification.
        /// </summary>
        private void HandleBusinessLogicUpdates(ModelChangeTypes modelChangeTypes, IModelChanges modelChanges, NotificationType notificationType)
        {
            List<string> currentItemsId = GetConfigurationIds(modelChangeTypes, modelChanges, notificationType);

            // Each handler repeats LookupCoreObject, so one id can be looked up as many as five
            // times.
            foreach (var item in currentItemsId)
            {
                if (HandleBusinessLogicUpdatesForTags(modelChangeTypes, modelChanges, item))
                {
                    continue;
                }
                if (HandleBusinessLogicUpdateForDatablocks(modelChangeTypes, modelChanges, item, notificationType))
                {
                    continue;
                }
                if (HandleBusinessLogicUpdateForProgramBlocksSubfolder(modelChangeTypes, modelChanges, item, notificationType))
                {
                    continue;
                }
                if (HandleBusinessLogicUpdateForTechnologyOjects(modelChangeTypes, modelChanges, item, notificationType))
                {
                    continue;
                }
                if (HandleBusinessLogicUpdatesForSoftwareUnits(modelChangeTypes, modelChanges, item))
                {
                    continue;
                }
            }
        }

        /// <summary>
        /// Deleted or deleting objects are skipped. A tag folder is reported as its own folder. A
        /// child of a tag folder is reported as TagTable, with the parent as Folder and the
        /// parent's tags. Unlike the other handlers, this one sends OnUndoRedoSimaticElements and
        /// always uses NotificationType.Read, whatever the caller's type.
        /// </summary>
        private bool HandleBusinessLogicUpdatesForTags(ModelChangeTypes modelChangeTypes, IModelChanges modelChanges, string configurationId)
        {
            ICoreObject item = LookupCoreObject(configurationId);
            if (item == null)
            {
                return false;
            }

            // Returning false here lets the id fall through to the data block handler, which has
            // no such deletion check.
            if (item.IsDeleted || item.IsDeleting)
            {
                return false;
            }

            if ((item).IsTagFolder())
            {
                Dictionary<string, object> parameters = new Dictionary<string, object>()
                {
                     {NotificationSet.CoreObject, item}
                    ,{NotificationSet.Folder, item}
                    ,{NotificationSet.FolderType, item.GetSubType()}
                    ,{NotificationSet.Tags, (item).GetTags()}
                    ,{NotificationSet.ModelChangeTypes, modelChangeTypes}
                    ,{NotificationSet.ModelChanges, modelChanges}
                    ,{NotificationSet.WhatToChange, NotificationSet.TagTable}
                    ,{NotificationSet.Action, NotificationSet.ActionUndoRedo}
                    ,{NotificationSet.NotificationType, NotificationType.Read}
                };

                SendNotification(new ObjectModelChangedNotification(OpcUaNotificationType.OnUndoRedoSimaticElements, parameters));
                return true;
            }
            else
            {
                // A parent-less object that is not a tag folder is left to the later handlers.
                ICoreObject parent = item.GetParent();

                if (parent == null)
                {
                    return false;
                }
                // In this branch Tags lists the parent folder's tags, not the item's own tags.
                if ((parent).IsTagFolder())
                {
                    Dictionary<string, object> parameters = new Dictionary<string, object>()
                    {
                         {NotificationSet.CoreObject, item}
                        ,{NotificationSet.Folder, parent}
                        ,{NotificationSet.FolderType, parent.GetSubType()}
                        ,{NotificationSet.TagTable, item}
                        ,{NotificationSet.Tags, (parent).GetTags()}
                        ,{NotificationSet.ModelChangeTypes, modelChangeTypes}
                        ,{NotificationSet.ModelChanges, modelChanges}
                        ,{NotificationSet.WhatToChange, NotificationSet.TagTable}
                        ,{NotificationSet.Action, NotificationSet.ActionUndoRedo}
                        ,{NotificationSet.NotificationType, NotificationType.Read}
                    };

                    SendNotification(new ObjectModelChangedNotification(OpcUaNotificationType.OnUndoRedoSimaticElements, parameters));
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Follows the same folder-or-child pattern as the tags handler. NotificationType is always
        /// Read, but ReadOperation follows the actual type. On the write path the dictionary
        /// therefore holds NotificationType.Read together with ReadOperation false.
        /// </summary>
        private bool HandleBusinessLogicUpdateForTechnologyOjects(ModelChangeTypes modelChangeTypes, IModelChanges modelChanges, string configurationId, NotificationType notificationType)
        {
            ICoreObject item = LookupCoreObject(configurationId);
            if (item == null)
            {
                return false;
            }
            if (item.IsDeleted || item.IsDeleting)
            {
                return false;
            }
            // When the item is the folder itself, it fills both Folder and TechnologieObject, and
            // the list comes from the item.
            if ((item).IsTechnologyObjectFolder())
            {
                Dictionary<string, object> parameters = new Dictionary<string, object>()
                {
                     {NotificationSet.CoreObject, item}
                    ,{NotificationSet.Folder, item}
                    ,{NotificationSet.FolderType, item.GetSubType()}
                    ,{NotificationSet.TechnologieObject, item}
                    ,{NotificationSet.TechnologieObjects, (item).GetTechnologieObjects()}
                    ,{NotificationSet.ModelChangeTypes, modelChangeTypes}
                    ,{NotificationSet.ModelChanges, modelChanges}
                    ,{NotificationSet.WhatToChange, NotificationSet.TechnologieObject}
                    ,{NotificationSet.Action, NotificationSet.ActionUndoRedo}
                    ,{NotificationSet.NotificationType, NotificationType.Read}
                    ,{NotificationSet.ReadOperation, EvalIsReadOp(notificationType)}
                };

                SendNotification(new ObjectModelChangedNotification(OpcUaNotificationType.OnObjectModelChangedNotification, parameters));
                return true;
            }
            else
            {
                ICoreObject parent = item.GetParent();
                if (parent == null)
                {
                    return false;
                }

                if ((parent).IsTechnologyObjectFolder())
                {
                    // A null list returns false, which passes the id on to the software unit
                    // handler.
                    List<ICoreObject> technologieObjects = (parent).GetTechnologieObjects();
                    if (technologieObjects == null)
                    {
                        return false;
                    }

                    Dictionary<string, object> parameters = new Dictionary<string, object>()
                    {
                         {NotificationSet.CoreObject, item}
                        ,{NotificationSet.Folder, parent}
                        ,{NotificationSet.FolderType, parent.GetSubType()}
                        ,{NotificationSet.TechnologieObject, item}
                        ,{NotificationSet.TechnologieObjects, technologieObjects}
                        ,{NotificationSet.ModelChangeTypes, modelChangeTypes}
                        ,{NotificationSet.ModelChanges, modelChanges}
                        ,{NotificationSet.WhatToChange, NotificationSet.TechnologieObject}
                        ,{NotificationSet.Action, NotificationSet.ActionUndoRedo}
                        ,{NotificationSet.NotificationType, NotificationType.Read}
                        ,{NotificationSet.ReadOperation, EvalIsReadOp(notificationType)}
                    };

                    SendNotification(new ObjectModelChangedNotification(OpcUaNotificationType.OnObjectModelChangedNotification, parameters));
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns true only for NotificationType.Read. For example, Write gives false, and that
        /// value ends up as ReadOperation.
        /// </summary>
        private bool EvalIsReadOp(NotificationType notificationType)
        {
            return (notificationType == NotificationType.Read);
        }

        /// <summary>
        /// There is no deletion check here. A subfolder reaches this handler only after the data
        /// block handler returned false for it. That happens, for example, when the subfolder has
        /// no parent or GetStructureItems gave null, because the data block handler's parent branch
        /// also accepts subfolders.
        /// </summary>
        private bool HandleBusinessLogicUpdateForProgramBlocksSubfolder(ModelChangeTypes modelChangeTypes, IModelChanges modelChanges, string configurationId, NotificationType notificationType)
        {
            ICoreObject item = LookupCoreObject(configurationId);

            if (item == null)
            {
                return false;
            }
            if (item.IsProgramBlockSubFolder())
            {
                // A null block list leaves the id unclaimed, so it goes on to the technology
                // object handler.
                List<ICoreObject> datablocks = item.GetDataBlocks();
                if (datablocks == null)
                {
                    return false;
                }

                // DataBlock holds the subfolder object itself here, not a single block.
                // NotificationType passes the caller's value through.
                Dictionary<string, object> parameters = new Dictionary<string, object>()
                {
                     {NotificationSet.CoreObject, item}
                    ,{NotificationSet.DataBlock, item}
                    ,{NotificationSet.FolderType, item.GetSubType()}
                    ,{NotificationSet.DataBlocks, datablocks}
                    ,{NotificationSet.ModelChangeTypes, modelChangeTypes}
                    ,{NotificationSet.ModelChanges, modelChanges}
                    ,{NotificationSet.WhatToChange, NotificationSet.DataBlock}
                    ,{NotificationSet.Action, NotificationSet.ActionUndoRedo}
                    ,{NotificationSet.NotificationType, notificationType}
                    ,{NotificationSet.ReadOperation, EvalIsReadOp(notificationType)}
                };

                SendNotification(new ObjectModelChangedNotification(OpcUaNotificationType.OnObjectModelChangedNotification, parameters));
                return true;
            }
            return false;
        }

        /// <summary>
        /// There is no deletion check. A data block whose only changes are bookkeeping attributes
        /// is claimed without sending anything. Program block folders send the full block list.
        /// Items under a program block folder or subfolder send their structure items.
        /// </summary>
        private bool HandleBusinessLogicUpdateForDatablocks(ModelChangeTypes modelChangeTypes, IModelChanges modelChanges, string configurationId, NotificationType notificationType)
        {
            ICoreObject item = LookupCoreObject(configurationId);
            if (item == null)
            {
                return false;
            }

            // Suppose the changes are {ModifiedTime}. The filter leaves nothing, Any is false, the
            // comparison is true, and the id is swallowed. With {ModifiedTime, Name}, Any is true
            // and processing continues. A null changedAttrs makes null == false evaluate to false,
            // so it also continues. An empty change list counts as bookkeeping only and is
            // swallowed.
            if ((item).IsDatablock())
            {
                var changedAttrs = modelChanges?.GetObjectChanges(item.Id)?.GetChangedAttributes()?.ToList();
                if (changedAttrs?.Where(x => x.AttributeName != "DownloadLog" && x.AttributeName != "DownloadHistory" && x.AttributeName != "ModifiedTime").Any() == false)
                    return true;
            }
            // Any data block that survives the filter also arrives here. A block that is not a
            // folder goes to the else branch.
            if ((item).IsProgramBlockFolder())
            {
                List<ICoreObject> datablocks = (item).GetDataBlocks();
                if (datablocks == null)
                {
                    return false;
                }

                Dictionary<string, object> parameters = new Dictionary<string, object>()
                {
                     {NotificationSet.CoreObject, item}
                    ,{NotificationSet.DataBlock, item}
                    ,{NotificationSet.FolderType, item.GetSubType()}
                    ,{NotificationSet.DataBlocks, datablocks}
                    ,{NotificationSet.ModelChangeTypes, modelChangeTypes}
                    ,{NotificationSet.ModelChanges, modelChanges}
                    ,{NotificationSet.WhatToChange, NotificationSet.DataBlock}
                    ,{NotificationSet.Action, NotificationSet.ActionUndoRedo}
                    ,{NotificationSet.NotificationType, notificationType}
                    ,{NotificationSet.ReadOperation, EvalIsReadOp(notificationType)}
                };

                SendNotification(new ObjectModelChangedNotification(OpcUaNotificationType.OnObjectModelChangedNotification, parameters));
                return true;
            }
            else
            {
                // A null parent returns false, so the id moves on to the subfolder handler.
                ICoreObject parent = item.GetParent();

                if (parent == null)
                {
                    return false;
                }
                // The check accepts the item's own subfolder status as well as the parent's. This
                // is why program block subfolders with a parent are normally claimed here rather
                // than by the subfolder handler.
                if ((parent).IsProgramBlockFolder() || (parent).IsProgramBlockSubFolder() || item.IsProgramBlockSubFolder())
                {
                    // A null result returns false, so the id can still be tried by the subfolder
                    // handler.
                    List<Automation.DomainServices.StructureProvider.IStructureItem> structuredItems = (item).GetStructureItems();

                    if (structuredItems == null)
                    {
                        return false;
                    }

                    // FolderType comes from the parent and ObjectType from the item. WhatToChange
                    // is AttributeOfDatablock, unlike the folder branch, which sends DataBlock.
                    Dictionary<string, object> parameters = new Dictionary<string, object>()
                    {
                         {NotificationSet.CoreObject, item}
                        ,{NotificationSet.Folder, parent}
                        ,{NotificationSet.FolderType, parent.GetSubType()}
                        ,{NotificationSet.DataBlock, item}
                        ,{NotificationSet.ObjectType, item.GetSubType()}
                        ,{NotificationSet.DataBlocks, (item).GetDataBlocks()}
                        ,{NotificationSet.StructuredItems, structuredItems}
                        ,{NotificationSet.ModelChangeTypes, modelChangeTypes}
                        ,{NotificationSet.ModelChanges, modelChanges}
                        ,{NotificationSet.WhatToChange, NotificationSet.AttributeOfDatablock}
                        ,{NotificationSet.Action, NotificationSet.ActionUndoRedo}
                        ,{NotificationSet.NotificationType,notificationType}
                        ,{NotificationSet.ReadOperation, EvalIsReadOp(notificationType)}
                    };

                    SendNotification(new ObjectModelChangedNotification(OpcUaNotificationType.OnObjectModelChangedNotification, parameters));
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The last handler in the chain, so a false result here leaves the id unhandled. Its
        /// dictionaries carry only five entries: no WhatToChange, Action, NotificationType or
        /// ReadOperation.
        /// </summary>
        private bool HandleBusinessLogicUpdatesForSoftwareUnits(ModelChangeTypes modelChangeTypes, IModelChanges modelChanges, string configurationId)
        {
            ICoreObject item = LookupCoreObject(configurationId);
            if (item == null)
            {
                return false;
            }
            // Deleted or deleting objects are skipped, as in the tags and technology object
            // handlers.
            if (item.IsDeleted || item.IsDeleting)
            {
                return false;
            }
            if ((item).IsProgramUnitFolder())
            {
                Dictionary<string, object> parameters = new Dictionary<string, object>()
                {
                     {NotificationSet.CoreObject, item}
                    ,{NotificationSet.Folder, item}
                    ,{NotificationSet.FolderType, item.GetSubType()}
                    ,{NotificationSet.ModelChangeTypes, modelChangeTypes}
                    ,{NotificationSet.ModelChanges, modelChanges}
                };

                SendNotification(new ObjectModelChangedNotification(OpcUaNotificationType.OnObjectModelChangedNotification, parameters));
                return true;
            }
            else
            {
                // A non-folder item counts only when its direct parent is a program unit folder.
                // Deeper descendants are not matched.
                ICoreObject parent = item.GetParent();

                if (parent == null)
                {
                    return false;
                }

                if ((parent).IsProgramUnitFolder())
                {
                    Dictionary<string, object> parameters = new Dictionary<string, object>()
                    {
                         {NotificationSet.CoreObject, item}
                        ,{NotificationSet.Folder, parent}
                        ,{NotificationSet.FolderType, parent.GetSubType()}
                        ,{NotificationSet.ModelChangeTypes, modelChangeTypes}
                        ,{NotificationSet.ModelChanges, modelChanges}
                    };

                    SendNotification(new ObjectModelChangedNotification(OpcUaNotificationType.OnObjectModelChangedNotification, parameters));
                    return true;
                }
            }
            return false;
        }

        #endregion
    }
}
