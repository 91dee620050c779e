/*
 * Reacts to program block folder notifications by storing mappings instead of changing grid rows.
 * Each OnModelChange builds a fresh ChangesetReader and a StoreMappingHandler bound to it, so
 * every call works on the current change set. Changed member attributes go to
 * StoreMappingsForMembers, and an attribute change on a data block goes to
 * StoreMappingsForDatablocks. Other change types lead to no action.
 */
namespace Siemens.Welrator.OpcUa.BusinessLogic.Handler
{
    using System;
    using System.Collections.Generic;
    using Automation.ObjectFrame;
    using Automation.ObjectFrame.Extensions;
    using Automation.ObjectFrame.Meta;
    using Automation.ObjectFrame.Notification;
    using BusinessLogic._Helper;
    using BusinessLogic.DataBlock;
    using Grid;
    using PLException;
    using Services.NodeServices;
    using Siemens.Welrator.PlcLanguages.Public.BlockInterface;
    using Base;

    /// <summary>
    /// Handels changes in the programblock folder.
    /// </summary>
    internal class ProgramBlockNotificationsForWriteOps : CommonWelratorNotificationHandler
    {
        private const string s_Name = "Name";

        /// <summary>
        /// The <see cref="IStoreMappingHandler"/>
        /// </summary>
        private IStoreMappingHandler m_StoreMappingHandler;

        /// <summary>
        /// The <see cref="IOpcUaService"/>
        /// </summary>
        private readonly IOpcUaService m_OpcUaService;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProgramBlockNotificationsForWriteOps"/> class.
        /// </summary>
        /// <param name="configurationObjectId">The configurationObjectId.</param>
        /// <param name="viewServiceProvider">The view service provider.</param>
        /// <param name="opcUaService">The <see cref="IOpcUaService"/>.</param>
        /// <param name="gridService">The <see cref="IGridService"/></param>
        public ProgramBlockNotificationsForWriteOps(
            string configurationObjectId,
            IServiceProvider viewServiceProvider,
            IOpcUaService opcUaService,
            IGridService gridService)
            : base(configurationObjectId, opcUaService?.ServiceFactory, viewServiceProvider, WelratorInterfaceNodeTypes.ProgramBlockFolder, gridService)
        {
            // Kept so that a new StoreMappingHandler can be built for each notification.
            this.m_OpcUaService = opcUaService;
        }

        #region Properties

        private ChangesetReader Changeset { get; set; }

        #endregion Properties

        /// <inheritdoc/>
        public override void OnModelChange(Dictionary<string, object> changeSet, bool fromUndoRedo)
        {
            this.Changeset = new ChangesetReader(changeSet);
            // Rebuilt with every change set because it is built from the current reader. Before
            // the first notification this field is null.
            this.m_StoreMappingHandler = new StoreMappingHandler(this.m_ConfigurationObjectId, m_OpcUaService, this.Changeset);

            // Any attribute flag sends the change to UpdateMember, but UpdateMember acts only on
            // changed attributes, so added and deleted attributes lead to nothing here.
            if (this.Changeset.HasAttributeChanged || this.Changeset.HasAttributeAdded || this.Changeset.HasAttributeDeleted)
            {
                UpdateMember(this.Changeset.DataBlock);
            }
            else
            {
                this.UpdateModel();
            }
        }

        #region Update member

        /// <summary>
        /// Updates the given member.
        /// </summary>
        /// <param name="dataBlock">The dataBlock.</param>
        private void UpdateMember(ICoreObject dataBlock)
        {
            if (dataBlock == null)
            {
                return;
            }

            if (!this.Changeset.HasAttributeChanged)
            {
                return;
            }

            var changedEventArgs = this.Changeset?.ChangedEventArgs;
            if (changedEventArgs?.Member == null)
            {
                return;
            }

            // Reached only for a non-null block and a changed member.
            this.m_StoreMappingHandler.StoreMappingsForMembers(dataBlock, changedEventArgs);
        }

        private static bool IsArrayElement(IMember member)
        {
            return member.IsArrayOrArrayElement();
        }

        private static bool IsStruct(IMember member)
        {
            return member.IsStruct();
        }

        #endregion Update member

        private void UpdateModel()
        {
            // ObjectDeleted is listed but does nothing, like every change type not listed.
            switch (this.Changeset.ModelChangeType)
            {
                case ModelChangeTypes.AttributeChanged:
                    AddOrChangeAttributeFromDataBlock();
                    break;
                case ModelChangeTypes.ObjectDeleted:
                    break;
            }
        }

        private void DeleteDataBlock(ILinkChange linkChange)
        {
            if (linkChange == null)
            {
                return;
            }

            if (!linkChange.IsRemoved)
            {
                return;
            }

            this.m_StoreMappingHandler.RemoveDatablockFromDictionaryAndStoreMappings(linkChange.LinkDestination);
        }

        private void AddOrChangeAttributeFromDataBlock()
        {
            var changedDatablock = this.Changeset.DataBlock;
            if (changedDatablock == null)
            {
                return;
            }

            // Mappings are stored for the whole changed block, not for a single member.
            this.m_StoreMappingHandler.StoreMappingsForDatablocks(changedDatablock);
        }
    }
}
