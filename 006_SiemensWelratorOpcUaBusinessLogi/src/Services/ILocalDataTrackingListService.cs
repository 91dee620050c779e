/*
 * Declares storage of local data tracking ids, keyed by a configuration object id together with a
 * core object id. Lookups filter the tracked ids by lid path, member id, node id or local id, or
 * by the arguments of a change event. The replacement overloads move mappings between core
 * objects, member ids, lid paths or structure items. Add records one mapping at a time, while
 * DisposeMappings takes only a configuration object id.
 */
using System.Collections.Generic;
using Siemens.Automation.DomainServices.StructureProvider;
using Siemens.Welrator.PlcLanguages.Public.BlockInterface;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services
{
    internal interface ILocalDataTrackingListService
    {
        void Add(string configurationObjectId, string coreObjectId, LocalDataTrackingId localDataMapping);

        /// <summary>
        /// Returns the tracked ids for one pair of configuration object and core object.
        /// </summary>
        List<LocalDataTrackingId> GetMappings(string configurationObjectId, string coreObject);

        List<LocalDataTrackingId> GetMappingsByLidPath(string configurationObjectId, string coreObject, uint[] lidPath);

        List<LocalDataTrackingId> GetMappingsbyMemberId(string configurationObjectId, string coreObject, uint memberId);

        List<LocalDataTrackingId> GetMappingsByNodeId(string configurationObjectId, string coreObject, string nodeId);

        List<LocalDataTrackingId> GetMappings(string configurationObjectId, string coreObject, ChangedEventArgs eventArgs, bool exclusiveOr);

        List<LocalDataTrackingId> GetMappingsByLocalId(string configurationObjectId, string coreObject, uint localId);

        /// <summary>
        /// The member-id overload takes a single member name, while the lid-path overload below
        /// takes both an old and a new name, each together with the node id.
        /// </summary>
        void ReplaceMappings(string configurationObjectId, string oldCoreObject, uint oldMemberId, string newCoreObject, uint newMemberId, string nodeId, string memberName);

        void ReplaceMappings(string configurationObjectid, string oldCoreObject, uint[] oldLidPath, string newCoreObject, uint[] newLidPath, string nodeId, string oldName, string newName);

        /// <summary>
        /// Keeps the same core object and swaps an old numeric id for a new one.
        /// </summary>
        void ReplaceMappings(string configurationObjectId, string coreObject,string n, uint oldId, uint newId);

        void ReplaceMappings(string configurationObjectId, string coreObject, IStructureItem oldItem, IStructureItem newItem);

        /// <summary>
        /// Removal is keyed by a database id string rather than by a core object.
        /// </summary>
        void RemoveMapping(string configurationObjectId, string dbId);

        void DisposeMappings(string configuratinObjectId);

        List<LocalDataTrackingId> GetMappingsFromMemberList(string configurationObjectId, string coreObjectId, ChangedEventArgs eventArgs, bool exclusiveOr);

        List<LocalDataTrackingId> GetCurrentMappingsFromMemberList(string configurationObjectId, string coreObjectId, ChangedEventArgs eventArgs, bool exclusiveOr);

        /// <summary>
        /// Returns a list of tracking ids derived from the change event arguments.
        /// </summary>
        List<LocalDataTrackingId> ChangeMembersName(string configurationObjectId, string coreObjectId, ChangedEventArgs eventArgs);
    }
}
