/*
 * Keeps the grid in step with editor notifications for one OPC UA interface configuration object.
 * Each interface entry point wraps the raw change set in a ChangesetReader stored in ChangeSet and
 * then dispatches on it. Model changes that add, change or delete an attribute rebuild the grid.
 * Undo/redo re-reads the list node service for added or removed objects and recreates the list
 * handler for simple attribute changes. A top-level rename takes that same recreate path. Services
 * come from the OPC UA service factory in the constructor and are shared by all later calls.
 */
using Siemens.Automation.ObjectFrame.Notification;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Grid;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.OpcUa.Base.Types;
using System;
using System.Collections.Generic;
namespace Siemens.Welrator.OpcUa.BusinessLogic.Handler
{
    internal class SimaticInterfaceEditorNotificationHandler : IWelratorEditorNotificationHandler
    {
        private readonly IListNodeFactoryService m_ListNodeFactoryService;
        private readonly string m_ConfigurationObjectId;
        private readonly IGridService m_GridService;
        private readonly IObjectFrameNavigationService m_ObjectFrameNavigationService;
        private readonly IServerInterfaceListNodeService m_ServerInterfaceListNodeService;

        private const string s_XmlExtensions = "ServerInterfaceXmlExtensions";

        public SimaticInterfaceEditorNotificationHandler(string configurationObjectId, IOpcUaService opcUaService, IGridService gridService)
        {
            // Every lookup is null-conditional, so a null opcUaService or factory leaves all
            // service fields null.
            var serviceFactory = opcUaService?.ServiceFactory;
            m_ListNodeFactoryService = serviceFactory?.GetService<IListNodeFactoryService>();
            m_ObjectFrameNavigationService = serviceFactory?.GetService<IObjectFrameNavigationService>();
            m_ConfigurationObjectId = configurationObjectId;
            // Registers the configuration id with the list node factory service at construction,
            // before any notification asks it for list node services.
            serviceFactory?.GetService<IListNodeFactoryService>()?.SetConfigurationId(configurationObjectId);
            m_ServerInterfaceListNodeService = serviceFactory?.GetService<IServerInterfaceListNodeService>();
            m_GridService = gridService;
        }

        void IWelratorEditorNotificationHandler.OnModelChange(Dictionary<string, object> changeSet)
        {
            // Replaces the reader from the previous notification, so the helpers below only ever
            // see the latest change set.
            ChangeSet = new ChangesetReader(changeSet);
            HandleModelChangeNotification();
        }

        void IWelratorEditorNotificationHandler.UndoRedo(Dictionary<string, object> changeSet)
        {
            ChangeSet = new ChangesetReader(changeSet);
            HandleUndoRedo();
        }

        void IWelratorEditorNotificationHandler.TopLevelRename(Dictionary<string, object> changeSet)
        {
            ChangeSet = new ChangesetReader(changeSet);
            HandleTopLevelRename();
        }

        /// <summary>
        /// The private helpers read this instead of taking a parameter. They must only run after
        /// one of the three entry points has set it.
        /// </summary>
        private ChangesetReader ChangeSet { get; set; }

        /// <summary>
        /// Returns false if either id is null or empty. Otherwise it compares ordinally, so "A" and
        /// "a" do not match.
        /// </summary>
        public bool ContainsObject(string configurationObjectId)
        {
            if (string.IsNullOrEmpty(configurationObjectId))
            {
                return false;
            }

            if (string.IsNullOrEmpty(m_ConfigurationObjectId))
            {
                return false;
            }

            return m_ConfigurationObjectId.Equals(configurationObjectId);
        }

        private void HandleModelChangeNotification()
        {
            // A change set with none of the three attribute flags set is ignored.
            if (ChangeSet.HasAttributeChanged || ChangeSet.HasAttributeAdded || ChangeSet.HasAttributeDeleted)
            {
                UpdateMember();
            }
        }

        private void HandleUndoRedo()
        {
            UpdateModel();
        }

        private void HandleTopLevelRename()
        {
            AttributeChanged();
        }

        private void UpdateMember()
        {
            m_GridService.Rebuild();
        }

        private void UpdateModel()
        {
            // Added and removed objects both re-read the interface. Other change types are
            // ignored.
            switch (ChangeSet.ModelChangeType)
            {
                case ModelChangeTypes.NewObjectAdded:
                    ReadServerInterface();
                    break;
                case ModelChangeTypes.ObjectRemoved:
                    ReadServerInterface();
                    break;
                case ModelChangeTypes.SimpleAttributeChanged:
                    AttributeChanged();
                    break;
            }
        }

        private void AttributeChanged()
        {
            // Only the first configuration object id in the change set is looked up.
            var configurationObjectIds = ChangeSet.ConfigurationObjectIds;
            if (configurationObjectIds == null)
            {
                return;
            }

            var modelChanges = ChangeSet.ModelChanges;
            if (modelChanges == null)
            {
                return;
            }

            var coreObject = m_ObjectFrameNavigationService.LookupCoreObject(configurationObjectIds[0]);
            if (coreObject == null)
            {
                return;
            }

            // Only the presence of a change for the object is checked. Its contents are not
            // inspected.
            var change = modelChanges.GetObjectChanges(coreObject.Id);
            if (change == null)
            {
                return;
            }

            // Recreates the list handler for this handler's own configuration id, not the changed
            // object's id. A null result leaves the grid untouched.
            var interfaceListHandler = m_ServerInterfaceListNodeService.TryRecreateSimaticListHandler(m_ConfigurationObjectId);
            if (interfaceListHandler == null)
            {
                return;
            }

            m_GridService.UndoRedo(interfaceListHandler);
        }

        private void ReadServerInterface()
        {
            if (m_GridService == null)
            {
                return;
            }

            var listNodeService = m_ListNodeFactoryService?.GetService<ISimaticListNodeService>(m_ConfigurationObjectId);
            if (listNodeService == null)
            {
                return;
            }

            // Passes the grid's clear and update operations as callbacks. The list node service
            // decides when to call them.
            listNodeService.UndoRedo(m_GridService.ClearGrid, m_GridService.UpdateGrid);
        }
    }
}
