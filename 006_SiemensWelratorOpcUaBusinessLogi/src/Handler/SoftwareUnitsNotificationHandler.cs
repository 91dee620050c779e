/*
 * Updates the interface grid when software units are linked into or unlinked from the model, as a
 * notification handler for the software units folder node type. OnModelChange wraps the change set
 * in a ChangesetReader kept in Changeset. Attribute-flagged changes go to UpdateMember, and other
 * changes are dispatched by change type. AddUnit builds an element node for the newly linked
 * object, inserts it under its parent row at the object's link position, registers the object with
 * the datablock notification service and rebuilds the grid. DeleteUnit locates the row for the
 * units root and removes the first expanded child row that has no core object id.
 * SoftwareUnitsService supplies the units root for a linked object in both paths.
 */
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Notification;
using Siemens.Welrator.Lang.PLInterface;
using Siemens.Welrator.OpcUa.Base.Types;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Grid;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.OpcUa.BusinessLogic.Services.NodeServices;
using System.Collections.Generic;
using System.Linq;
using System;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Handler
{
    internal class SoftwareUnitsNotificationHandler : CommonWelratorNotificationHandler
    {
        private readonly IOpcUaService m_OpcUaService;
        private readonly SoftwareUnitsService m_SoftwareUnitsService;

        /// <summary>
        /// A null opcUaService passes a null service factory to the base class.
        /// </summary>
        public SoftwareUnitsNotificationHandler(string configurationObjectId, IServiceProvider viewServiceProvider, IOpcUaService opcUaService, IGridService gridService)
            : base(configurationObjectId, opcUaService?.ServiceFactory, viewServiceProvider, WelratorInterfaceNodeTypes.SoftwareUnitsFolder, gridService)
        {
            m_OpcUaService = opcUaService;
            m_SoftwareUnitsService = new SoftwareUnitsService(configurationObjectId, viewServiceProvider, opcUaService);
        }

        public override void OnModelChange(Dictionary<string, object> changeSet, bool fromUndoRedo)
        {
            Changeset = new ChangesetReader(changeSet);
            // The attribute flags take precedence. When any is set, the model change type is not
            // consulted.
            if (Changeset.HasAttributeChanged || Changeset.HasAttributeAdded || Changeset.HasAttributeDeleted)
            {
                UpdateMember(Changeset.DataBlock);
            }
            else
            {
                UpdateModel();
            }
        }

        private void UpdateModel()
        {
            // ObjectRemoved and SimpleAttributeDeleted both delete a unit. Change types not listed
            // are ignored.
            switch (Changeset.ModelChangeType)
            {
                case ModelChangeTypes.NewObjectAdded:
                    AddUnit();
                    break;
                case ModelChangeTypes.ObjectRemoved:
                    DeleteUnit();
                    break;
                case ModelChangeTypes.SimpleAttributeDeleted:
                    DeleteUnit();
                    break;
                case ModelChangeTypes.SimpleAttributeChanged:
                    AddOrChangeAttributeFromUnit();
                    break;
            }
        }

        /// <summary>
        /// Gives the link destination's position among the change set's core object's linked
        /// objects for the same relation. It returns 0 when there is no core object or no linked
        /// list. For example, with linked objects [A, B, C] and destination C it returns 2, and the
        /// new row goes in as the third child.
        /// </summary>
        private int GetIndexOfLinkedObject(ILinkChange linkChange)
        {
            var linkedObjects = Changeset?.CoreObject?.GetLinkedObjects(linkChange.Relation.Id);
            if (linkedObjects == null)
            {
                return 0;
            }

            return linkedObjects.IndexOf(linkChange.LinkDestination);
        }

        private void AddUnit()
        {
            // Only the first added link in the change set is handled.
            var linkChange = Changeset.AddedLinkedObjects?.FirstOrDefault();
            if (linkChange == null)
            {
                return;
            }

            var index = GetIndexOfLinkedObject(linkChange);
            var linkedObject = linkChange.LinkDestination;
            if (linkedObject == null)
            {
                return;
            }

            // A linked object with no units root is outside the software units tree and is
            // skipped.
            var unitsRoot = m_SoftwareUnitsService.FindUnitsRoot(linkedObject);
            if (unitsRoot == null)
            {
                return;
            }

            var nodeType = unitsRoot.GetWelratorNodeType();
            var parentRow = FindCoreObjectsBrowsableParent(linkedObject, nodeType);
            var parentSimaticRow = parentRow?.GetService<ISimaticInterfaceElementRow>();
            // The as-cast yields null for any other data node type, and the method then stops.
            var parentNode = parentRow?.GetService<IDataNode>() as UaDataWelratorElementNode;
            var elementNode = parentNode?.ElementNode;
            if (elementNode == null)
            {
                return;
            }

            var nodeFactory = new SimaticElementNodeFactory(m_ConfigurationObjectId, m_ServiceFactory);
            var newNode = nodeFactory.CreateSimaticElementNode(linkedObject, elementNode, unitsRoot);
            if (newNode == null)
            {
                return;
            }

            // When the parent row has no ISimaticInterfaceElementRow service, the insert is
            // skipped but the datablock service is still told and the grid still rebuilt.
            parentSimaticRow?.InsertChild(index, parentNode, newNode);
            var datablockService = m_ServiceFactory.GetService<IDatablockNotificationService>();
            datablockService?.AddObject(linkedObject);

            RebuildGrid();
        }

        private void DeleteUnit()
        {
            // Only the first removed link is handled.
            var removedObject = Changeset.RemovedLinkedObjects?.FirstOrDefault()?.LinkDestination;
            if (removedObject == null)
            {
                return;
            }

            var unitsRoot = m_SoftwareUnitsService.FindUnitsRoot(removedObject);
            if (unitsRoot == null)
            {
                return;
            }

            var nodeType = unitsRoot.GetWelratorNodeType();

            // Unlike AddUnit, this looks up the row for the units root itself, not a parent found
            // from the removed object.
            var parentRow = FindCoreObjectsBrowsable(unitsRoot, nodeType);
            if (parentRow == null)
            {
                return;
            }

            var parentSimaticRow = parentRow.GetService<ISimaticInterfaceElementRow>();
            var currentExpandedRows = parentSimaticRow.CurrentExpandedRows();
            // The row taken is the first expanded child with no core object id. If there is none,
            // null is passed to RemoveChild.
            var currentRow = FindRowToRemove(currentExpandedRows);
            parentSimaticRow.RemoveChild(currentRow);
            RebuildGrid();
        }

        private void AddOrChangeAttributeFromUnit()
        {
        }

        private void UpdateMember(ICoreObject dataBlock)
        {
        }

        /// <summary>
        /// Replaced on every OnModelChange call. AddUnit, DeleteUnit and GetIndexOfLinkedObject
        /// read it.
        /// </summary>
        private ChangesetReader Changeset { get; set; }

        /// <summary>
        /// Returns the first row whose core object id is null or empty, or null for an empty
        /// sequence or when every row has an id.
        /// </summary>
        private IBrowsableRow FindRowToRemove(IEnumerable<IBrowsableRow> expandedRows)
        {
            foreach (var row in expandedRows)
            {
                if (string.IsNullOrEmpty(row.GetCoreObjectId()))
                {
                    return row;
                }
            }

            return null;
        }
    }
}
