using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.Grid;
using System;
using System.Collections.Generic;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Handler
{
    /// <summary>
    /// Handles the notification when a program block parameter is changed.
    /// </summary>
    internal class ProgramBlockNotificationHandler : CommonWelratorNotificationHandler
    {
        private readonly IOpcUaService m_OpcUaService;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="configurationObjectId">The configuration object Id</param>
        /// <param name="viewServiceProvider">The view service provider</param>
        /// <param name="opcUaService">The Opc UA service</param>
        /// <param name="gridService">The grid service</param>
        public ProgramBlockNotificationHandler(string configurationObjectId, IServiceProvider viewServiceProvider,
                                               IOpcUaService opcUaService, IGridService gridService) : base(
            configurationObjectId,
            opcUaService?.ServiceFactory,
            viewServiceProvider,
            WelratorInterfaceNodeTypes.ProgramBlockFolder, gridService)
        {
            m_OpcUaService = opcUaService;
        }

        /// <summary>
        /// Handles the notification.
        /// </summary>
        /// <param name="changeSet">The change set</param>
        /// <param name="fromUndoRedo">Whether the notification is triggered by undo/redo or not</param>
        public override void OnModelChange(Dictionary<string, object> changeSet, bool fromUndoRedo)
        {
            // The reader is kept only to decide whether the change came from a read or a write
            // operation.
            this.Changeset = new ChangesetReader(changeSet);

            if (Changeset.IsReadOperation)
            {
                // A new read handler is created per notification, so no state carries over between
                // notifications; the undo/redo flag is passed through.
                new ProgramBlockNotificationsForReadOps(m_ConfigurationObjectId, m_ViewServiceProvider, m_OpcUaService,
                                                        m_GridService).OnModelChange(
                    changeSet, fromUndoRedo);
            }
            else
            {
                // Write operations always get false for the undo/redo flag, whatever the caller
                // passed, so the write handler treats every change as a direct edit.
                new ProgramBlockNotificationsForWriteOps(m_ConfigurationObjectId, m_ViewServiceProvider,
                                                         m_OpcUaService,
                                                         m_GridService).OnModelChange(changeSet, false);
            }
        }

        private ChangesetReader Changeset { get; set; }
    }
}
