/*
 * Refreshes the grid of one configuration object when an undo or redo notification arrives;
 * model-change and top-level-rename notifications are ignored. UndoRedo wraps the raw dictionary
 * in a ChangesetReader stored in ChangeSet, then HandleNotification checks the dictionary and
 * dispatches on its model change type. Derived-type and variable-type changes have the list node
 * service clear and refill the grid. Attribute changes look up the changed core object and, when
 * its XML extensions attribute changed, replace the extension information in the grid's node set
 * before rebuilding the grid. ChangeSet must be assigned before dispatch, because every handler
 * reads it rather than the raw dictionary.
 */
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.ClientSupport;
using Siemens.Automation.ObjectFrame.Editor;
using Siemens.Automation.ObjectFrame.Notification;
using Siemens.Automation.ObjectFrame.System;
using Siemens.Welrator.OpcUa.BusinessLogic.Adapter;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.Grid;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using System.Collections.Generic;
using System.Linq;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Handler
{
    /// <summary>
    /// The notifications handler
    /// </summary>
    internal class CompanionSpecEditorNotificationHandler: IWelratorEditorNotificationHandler
    {
        #region Fields
        /// <summary>
        /// Null when the OPC UA service or its service factory is null; ReadServerInterface then
        /// returns without touching the grid.
        /// </summary>
        private readonly IListNodeFactoryService m_ListNodeFactoryService;
        private readonly string m_ConfigurationObjectId;
        private readonly IGridService m_GridService;
        /// <summary>
        /// Used by AttributeChanged to resolve the changed core object and by
        /// ConfigurationDataReader to read the XML extensions.
        /// </summary>
        private readonly IObjectFrameNavigationService m_ObjectFrameNavigationService;

        /// <summary>
        /// Attribute name that triggers rereading the extension information; changes to any other
        /// attribute only rebuild the grid.
        /// </summary>
        private const string s_XmlExtensions = "ServerInterfaceXmlExtensions";
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="configurationObjectId">The configuration object Id</param>
        /// <param name="opcUaService">The Opc UA service</param>
        /// <param name="gridService">The grid service</param>
        public CompanionSpecEditorNotificationHandler(string configurationObjectId, IOpcUaService opcUaService, IGridService gridService)
        {
            // The conditional chain leaves both services null when either the OPC UA service or
            // its factory is missing, instead of throwing.
            var serviceFactory = (opcUaService != null) ? opcUaService.ServiceFactory : null;
            m_ListNodeFactoryService = (serviceFactory != null) ? serviceFactory.GetService<IListNodeFactoryService>() : null;
            m_ObjectFrameNavigationService = (serviceFactory != null) ? serviceFactory.GetService<IObjectFrameNavigationService>() : null;
            m_ConfigurationObjectId = configurationObjectId;
            m_GridService = gridService;
        }
        #endregion

        #region IWelratorEditorNotificationHandler
        /// <summary>
        /// Handles the model change notification.
        /// </summary>
        /// <param name="changeSet">The change set</param>
        void IWelratorEditorNotificationHandler.OnModelChange(Dictionary<string, object> changeSet)
        {

        }

        /// <summary>
        /// Handles the undo and redo notifications.
        /// </summary>
        /// <param name="changeSet">The change set</param>
        void IWelratorEditorNotificationHandler.UndoRedo(Dictionary<string, object> changeSet)
        {
            // Must precede HandleNotification, which dispatches on ChangeSet.ModelChangeType and
            // whose handlers read ids and changes from ChangeSet.
            this.ChangeSet = new ChangesetReader(changeSet);
            HandleNotification(changeSet);            
        }

        /// <summary>
        /// Handles the top level renaming of the configuration.
        /// </summary>
        /// <param name="changeSet">The change set</param>
        void IWelratorEditorNotificationHandler.TopLevelRename(Dictionary<string, object> changeSet)
        {

        }
        #endregion

        #region Public api
        /// <summary>
        /// Checks if the notifications handler supports the configuration object
        /// </summary>
        /// <param name="configurationObjectId">The configuration object id</param>
        /// <returns></returns>
        public bool ContainsObject(string configurationObjectId)
        {
            // Empty or null ids never match, even when both sides are empty; otherwise
            // string.Equals compares ordinally and case-sensitively, so "Obj" and "obj" do not
            // match.
            if(string.IsNullOrEmpty(configurationObjectId))
            {
                return false;
            }

            if(string.IsNullOrEmpty(m_ConfigurationObjectId))
            {
                return false;
            }

            return m_ConfigurationObjectId.Equals(configurationObjectId);
        }
        #endregion

        #region Internal members
        /// <summary>
        /// Handles the given notification.
        /// </summary>
        /// <param name="changeSet">The change set</param>
        private void HandleNotification(IReadOnlyDictionary<string, object> changeSet)
        {
            // Ensures the three keys the ChangesetReader properties rely on are present; otherwise
            // the whole notification is dropped.
            if (!IsChangeSetValid(changeSet))
            {
                return;
            }

            // Change types other than the three cases below fall through and are ignored.
            switch(ChangeSet.ModelChangeType)
            {
                case ModelChangeTypes.DERIVEDTYPE:
                {
                    ReadServerInterface();
                    break;
                }
                case ModelChangeTypes.VARIABLETYPE:
                {
                    ReadServerInterface();
                    break;
                }
                case ModelChangeTypes.ATTRIBUTES:
                {
                    AttributeChanged();
                    break;
                }
            }
        }

        /// <summary>
        /// Handles the attribute change notification.
        /// </summary>
        private void AttributeChanged()
        {
            // Only the first id is used later, so any further configuration object ids in the
            // change set are not handled.
            var ids = this.ChangeSet.ConfigurationObjectIds;

            if(ids == null)
            {
                return;
            }

            var changes = this.ChangeSet.ModelChanges;

            if (changes == null)
            {
                return;
            }

            var coreObject = m_ObjectFrameNavigationService.LookupCoreObject(ids[0]);

            if(coreObject == null)
            {
                return;
            }

            var objectChanges = changes.GetObjectChanges(coreObject.Id);

            if(objectChanges == null)
            {
                return;
            }

            // Null when no attribute changed or none of the changed attributes is the XML
            // extensions attribute.
            var nodes = GetExtensionInformation(coreObject.Id.ToString(), objectChanges);

            if(nodes == null)
            {
                // The grid is still rebuilt so that other attribute changes become visible.
                m_GridService.Rebuild();
                return;
            }

            var welratorNodeSet = m_GridService.GetNodeSet();
            // If the grid has no node set, only the rebuild below takes place; the replacement is
            // scoped to this handler's configuration object.
            welratorNodeSet?.ReplaceWelratorExtensionInformation(nodes, m_ConfigurationObjectId);
            m_GridService.Rebuild();
        }

        /// <summary>
        /// Reads the grid
        /// </summary>
        private void ReadServerInterface()
        {
            if(m_GridService == null)
            {
                return;
            }

            // The list node service is obtained for this handler's configuration object id.
            var listNodeService = m_ListNodeFactoryService?.GetService<ISimaticListNodeService>(m_ConfigurationObjectId);

            if(listNodeService == null)
            {
                return;
            }

            // The grid's clear and update methods are passed as callbacks; the list node service
            // decides when to call them.
            listNodeService.UndoRedo(m_GridService.ClearGrid, m_GridService.UpdateGrid);
        }

        /// <summary>
        /// Checks if the change set is valid
        /// </summary>
        /// <param name="changeSet">The change set</param>
        /// <returns></returns>
        private bool IsChangeSetValid(IReadOnlyDictionary<string, object> changeSet)
        {
            if(changeSet == null)
            {
                return false;
            }

            // All three keys are required; a missing model change type, model changes or
            // configuration object ids key makes the change set invalid.
            if(!changeSet.ContainsKey(Notifications.NotificationSet.ModelChangeTypes))
            {
                return false;
            }

            if(!changeSet.ContainsKey(Notifications.NotificationSet.ModelChanges))
            {
                return false;
            }

            if (!changeSet.ContainsKey(Notifications.NotificationSet.ConfigurationObjectIds))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Gets the extension information from the change set.
        /// </summary>
        /// <param name="coreObjectId">The core object id</param>
        /// <param name="changes">The changes</param>
        /// <returns></returns>
        private List<Siemens.Welrator.OpcUa.Base.Types.IWelratorExtensionInformation> GetExtensionInformation(string coreObjectId, IObjectChanges changes)
        {
            if (!changes.IsAttributesChanged)
            {
                return null;
            }

            // Null entries in the changed attributes yield null names, which never equal the XML
            // extensions attribute name.
            var changedAttributeNames = from changedAttrib in changes.GetChangedAttributes().ToList() select changedAttrib?.AttributeName;
            // True when no changed attribute is the XML extensions attribute. For example,
            // {"Name", "Comment"} gives true and null is returned, while {"Name",
            // "ServerInterfaceXmlExtensions"} gives false and the extensions are read.
            var anyOtherChanges = changedAttributeNames
                                .All(attributeName => attributeName != s_XmlExtensions);

            if(anyOtherChanges)
            {
                return null;
            }
             
            // The extensions are read from the object model for the core object, not taken from
            // values in the change set.
            IServerConfigurationDataReader dataReader = new ConfigurationDataReader(m_ObjectFrameNavigationService);

            return dataReader.ReadXmlExtensions(coreObjectId);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Shared state between UndoRedo and the private handlers, replaced on every undo or redo
        /// notification.
        /// </summary>
        private ChangesetReader ChangeSet { get; set; }
        #endregion
    }
}
