/*
 * Keeps the local data mappings of one server configuration in step when data blocks, technology
 * objects or their members are renamed or removed. Each interface method forwards to a private
 * method, which reads any old name from the changeset and builds a closure around
 * LocalDataMappingService. That closure runs in a single undoable transaction on the configuration
 * object, with the block's parent added as an automark object. Nothing is stored while an undo is
 * executing on the configuration object. Technology objects use exactly the same paths as data
 * blocks.
 */
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Extensions;
using Siemens.Automation.ObjectFrame.Notification;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.Handler;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.PlcLanguages.Public.BlockInterface;
using Siemens.Welrator.PlcLanguages.Public.Extensions;
using System;
using System.Linq;

namespace Siemens.Welrator.OpcUa.BusinessLogic
{
    /// <summary>
    /// Handler for local data mappings.
    /// </summary>
    internal class StoreMappingHandler : IStoreMappingHandler
    {
        /// <summary>
        /// Created in the constructor with the same configuration id and service as this handler.
        /// </summary>
        private readonly LocalDataMappingService m_LocalDataMappingService;
        /// <summary>
        /// Null when no IOpcUaService is given.
        /// </summary>
        private readonly IServiceFactory m_ServiceFactory;
        private readonly string m_ConfigurationObjectId;
        /// <summary>
        /// Attribute name looked up in the changeset. The match is case-sensitive.
        /// </summary>
        private const string s_Name = "Name";

        /// <summary>
        /// Constructor for <see cref="StoreMappingHandler"/>.
        /// </summary>
        /// <param name="configurationObjectId">Object id of server.</param>
        /// <param name="opcUaService"><see cref="IOpcUaService"/>.</param>
        /// <param name="changeset"><see cref="ChangesetReader"/>.</param>
        public StoreMappingHandler(string configurationObjectId, IOpcUaService opcUaService, ChangesetReader changeset)
        {
            Changeset = changeset;
            m_ServiceFactory = opcUaService?.ServiceFactory;
            m_ConfigurationObjectId = configurationObjectId;
            m_LocalDataMappingService = new LocalDataMappingService(configurationObjectId, opcUaService);
        }

        void IStoreMappingHandler.RemoveDatablockFromDictionaryAndStoreMappings(ICoreObject dataBlock)
        {
            RemoveDatablockFromDictionaryAndStoreMappings(dataBlock);
        }

        /// <summary>
        /// Technology objects share the data block removal path.
        /// </summary>
        void IStoreMappingHandler.RemoveTechnologyObjectFromDictionaryAndStoreMappings(ICoreObject technologyObject)
        {
            RemoveDatablockFromDictionaryAndStoreMappings(technologyObject);
        }

        void IStoreMappingHandler.StoreMappingsForMembers(ICoreObject dataBlock, ChangedEventArgs eventArgs)
        {
            StoreMappingsForMembers(dataBlock, eventArgs);
        }

        void IStoreMappingHandler.StoreMappingsForDatablocks(ICoreObject dataBlock)
        {
            // The old name is read from the changeset before the mapping is stored.
            StoreMappingsForDatablocks(dataBlock, GetOldDbNameFromChangedObject(dataBlock));
        }

        void IStoreMappingHandler.StoreMappingsForTechnologyObjects(ICoreObject technologyObject)
        {
            StoreMappingsForDatablocks(technologyObject, GetOldDbNameFromChangedObject(technologyObject));
        }

        private void StoreMappingsForMembers(ICoreObject dataBlock, ChangedEventArgs eventArgs)
        {
            // Only renames of members are handled. Every other changed property is ignored.
            if (eventArgs.ChangedProperty != MemberProperty.Name)
            {
                return;
            }

            var member = eventArgs.Member;
            // The check is true for arrays and their elements alike. It runs before the struct
            // check, so an array of structs goes to the array path.
            if (IsArrayElement(member))
            {
                StoreMappingsForArrays(dataBlock, eventArgs);
                return;
            }

            if (IsStruct(member))
            {
                StoreMappingsForStructs(dataBlock, member.QuotedNamePath(), eventArgs);
                return;
            }

            StoreMappingsForMembers(dataBlock, member.QuotedNamePath(), eventArgs);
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
        /// Set only in the constructor. It holds the changes that old names are read from.
        /// </summary>
        private ChangesetReader Changeset { get; set; }

        /// <summary>
        /// Scans the changed attributes recorded for the object and returns the old value of
        /// "Name". Returns an empty string when the object is null, when no change record exists or
        /// when the name did not change. Returns null when the old value is not a string.
        /// </summary>
        private string GetOldDbNameFromChangedObject(ICoreObject dataBlock)
        {
            if (dataBlock == null)
            {
                return string.Empty;
            }

            var objectChanges = Changeset?.GetObjectChanges(dataBlock.Id);
            var changedAttributes = objectChanges?.GetChangedAttributes();
            if (changedAttributes == null)
            {
                return string.Empty;
            }

            foreach (var attribute in changedAttributes)
            {
                if (attribute.AttributeName.Equals(s_Name))
                {
                    return attribute.GetOldValue() as string;
                }
            }

            return string.Empty;
        }

        private string GetOldDbNameFromRemovedObject(ICoreObject dataBlock)
        {
            if (dataBlock == null)
            {
                return string.Empty;
            }

            // Takes the removed link in the changeset whose destination is the dataBlock. It is
            // null when no such removal is recorded.
            var linkChange = Changeset?.RemovedLinkedObjects?.FirstOrDefault(l => l?.LinkDestination != null && dataBlock.Id.Equals(l.LinkDestination.Id));
            var coreObject = linkChange?.LinkDestination;
            // Returns null, not an empty string, when no matching removal is recorded.
            var name = coreObject?.GetName();
            return name;
        }

        /// <summary>
        /// Store mappings from the variable table for arrays.
        /// </summary>
        /// <param name="dataBlock">Changed object.</param>
        /// <param name="eventArgs"><see cref="ChangedEventArgs"/>.</param>
        private void StoreMappingsForArrays(ICoreObject dataBlock, ChangedEventArgs eventArgs)
        {
            if (dataBlock == null)
            {
                return;
            }

            // Captures dataBlock and eventArgs. It runs only when the transaction executes.
            void Fire() => m_LocalDataMappingService.AdjustLocalDataMappingForArrays(dataBlock.Id.ToString(), eventArgs, m_ConfigurationObjectId);

            // The configuration object is looked up by id on every call.
            var configObject = m_ServiceFactory.GetService<IObjectFrameNavigationService>().LookupCoreObject(m_ConfigurationObjectId);
            // While an undo is executing, nothing is stored. The undo restores the recorded step,
            // so no new mapping change is added on top of it.
            if (configObject.IsUndoExecuting())
            {
                return;
            }

            // The parent of the changed block is marked for automark.
            var automarkObjects = new[] { dataBlock.GetParent() };
            var arg = new NameObjectCollection { { "RequiresInputValidation", "false" } };
            // Arguments in order: action, undo behaviour, no target objects, arguments, no undo
            // text, automark objects.
            configObject.InSingleTransaction(
                Fire,
                TargetUndoBehavior.CmdAsUndoStep,
                null,
                arg,
                null,
                automarkObjects);
        }

        /// <summary>
        /// Store mappings from the variable table for structs.
        /// </summary>
        /// <param name="dataBlock">Changed object.</param>
        /// <param name="localPath">Quoted local struct member path.</param>
        /// <param name="eventArgs"><see cref="ChangedEventArgs"/>.</param>
        private void StoreMappingsForStructs(ICoreObject dataBlock, string localPath, ChangedEventArgs eventArgs)
        {
            if (dataBlock == null)
            {
                return;
            }

            // Passes the quoted struct path, so the service can adjust every mapping below that
            // struct.
            void Fire() => m_LocalDataMappingService.AdjustLocalDataMappingForStructs(localPath, dataBlock.Id.ToString(), eventArgs, m_ConfigurationObjectId);

            var configObject = m_ServiceFactory.GetService<IObjectFrameNavigationService>().LookupCoreObject(m_ConfigurationObjectId);
            // The same undo guard as for arrays applies here.
            if (configObject.IsUndoExecuting())
            {
                return;
            }

            var automarkObjects = new[] { dataBlock.GetParent() };
            var arg = new NameObjectCollection { { "RequiresInputValidation", "false" } };
            configObject.InSingleTransaction(
                Fire,
                TargetUndoBehavior.CmdAsUndoStep,
                null,
                arg,
                null,
                automarkObjects);
        }

        /// <summary>
        /// Store mappings from the variable table for members.
        /// </summary>
        /// <param name="dataBlock">Changed object.</param>
        /// <param name="localPath">Quoted local struct member path.</param>
        /// <param name="eventArgs"><see cref="ChangedEventArgs"/>.</param>
        private void StoreMappingsForMembers(ICoreObject dataBlock, string localPath, ChangedEventArgs eventArgs)
        {
            if (dataBlock == null)
            {
                return;
            }

            // Passes the quoted path of the renamed plain member.
            void Fire() => m_LocalDataMappingService.AdjustLocalDataMappingForMembers(localPath, dataBlock.Id.ToString(), eventArgs, m_ConfigurationObjectId);

            var configObject = m_ServiceFactory.GetService<IObjectFrameNavigationService>().LookupCoreObject(m_ConfigurationObjectId);
            // The same undo guard as in the other store paths applies here.
            if (configObject.IsUndoExecuting())
            {
                return;
            }

            var automarkObjects = new[] { dataBlock.GetParent() };
            var arg = new NameObjectCollection { { "RequiresInputValidation", "false" } };
            configObject.InSingleTransaction(
                Fire,
                TargetUndoBehavior.CmdAsUndoStep,
                null,
                arg,
                null,
                automarkObjects);
        }

        /// <summary>
        /// Handles the storage of the local data mappings.
        /// Assumes that the datablock was changed.
        /// </summary>
        /// <param name="dataBlock">Changed object.</param>
        /// <param name="oldDbName">Previous name of the Datablock.</param>
        private void StoreMappingsForDatablocks(ICoreObject dataBlock, string oldDbName)
        {
            if (dataBlock == null)
            {
                return;
            }

            // The new name is read from the block when Fire runs. oldDbName may be empty when the
            // changeset recorded no rename.
            void Fire() => m_LocalDataMappingService.AdjustLocalDataMappingForDatablocks(dataBlock.GetName(), oldDbName, dataBlock.Id.ToString(), m_ConfigurationObjectId);

            var configObject = m_ServiceFactory.GetService<IObjectFrameNavigationService>().LookupCoreObject(m_ConfigurationObjectId);
            // The same undo guard as in the other store paths applies here.
            if (configObject.IsUndoExecuting())
            {
                return;
            }

            var automarkObjects = new[] { dataBlock.GetParent() };
            var arg = new NameObjectCollection { { "RequiresInputValidation", "false" } };
            configObject.InSingleTransaction(
                Fire,
                TargetUndoBehavior.CmdAsUndoStep,
                null,
                arg,
                null,
                automarkObjects);
        }

        /// <summary>
        /// Handles the removal of the datablock from the dictionary and store the local data mappings.
        /// </summary>
        /// <param name="dataBlock">Changed object.</param>
        private void RemoveDatablockFromDictionaryAndStoreMappings(ICoreObject dataBlock)
        {
            if (dataBlock == null)
            {
                return;
            }

            // The old name comes from the removed link in the changeset, because the block itself
            // has already been removed.
            var oldDbName = GetOldDbNameFromRemovedObject(dataBlock);

            // Mappings are removed by the block id and its old name, which may be null.
            void Fire() => m_LocalDataMappingService.RemoveLocalDataMappings(dataBlock.Id.ToString(), oldDbName);

            var configObject = m_ServiceFactory.GetService<IObjectFrameNavigationService>().LookupCoreObject(m_ConfigurationObjectId);
            // The same undo guard as in the other store paths applies here.
            if (configObject.IsUndoExecuting())
            {
                return;
            }

            var automarkObjects = new[] { dataBlock.GetParent() };
            var arg = new NameObjectCollection { { "RequiresInputValidation", "false" } };
            configObject.InSingleTransaction(
                Fire,
                TargetUndoBehavior.CmdAsUndoStep,
                null,
                arg,
                null,
                automarkObjects);
        }
    }
}
