/*
 * Keeps an in-memory, two-level index of LocalDataTrackingId entries: the outer key is a
 * configuration object id, the inner key is a core object id, and the value is that core object's
 * list of tracking entries. Add creates both levels on demand, and every lookup walks both levels,
 * returning null when either key is missing. Otherwise the list is filtered by member id, local
 * id, lid path, node id, or by matching entries against a changed member or its children. The
 * ReplaceMappings overloads remove one entry found by member id, lid path or node id and append a
 * replacement that keeps the old node id, in some overloads under a different core object.
 * ChangeMembersName renames stored entries in place, while the member-list lookups return new
 * entries that point back to the stored one through Bag.
 */
namespace Siemens.Welrator.OpcUa.BusinessLogic.Services
{
    using System.Collections.Generic;
    using System.Linq;
    using Siemens.Automation.DomainServices.StructureProvider;
    using Siemens.Welrator.OpcUa.BusinessLogic.Base;
    using Siemens.Welrator.PlcLanguages.Public.BlockInterface;

    /// <summary>
    /// Service provides functionality to track member name mappings based on structure provider.
    /// </summary>
    internal class LocalDataTrackingListService: ILocalDataTrackingListService
    {
        // identification of configuration (Identification), core object (block, struct,...) and mapping list for all elements on the core object which are tracked
        private readonly Dictionary<string, Dictionary<string, List<LocalDataTrackingId>>> m_Dictionary = new Dictionary<string, Dictionary<string, List<LocalDataTrackingId>>>();

        private IOpcUaService m_OpcUaService;
        
        /// <summary>
        /// dependency injection constructor
        /// </summary>
        /// <param name="opcUaService">mapped opc ua service</param>
        public LocalDataTrackingListService(IOpcUaService opcUaService)
        {
            // Stored once here and kept for the lifetime of the service.
            this.m_OpcUaService = opcUaService;
        }

        /// <inheritdoc />
        List<LocalDataTrackingId> ILocalDataTrackingListService.ChangeMembersName(string configurationObjectId, string coreObjectId, ChangedEventArgs eventArgs)
        {
            // Narrows the core object's list to entries sharing member id, lid path or local id
            // with the changed member itself; the boolean passed here does not change that filter,
            // and null means the configuration or core object is unknown.
            List<LocalDataTrackingId> candidates = GetMappings(configurationObjectId, coreObjectId, eventArgs, true);
            if (candidates == null)
            {
                return null;
            }

            // The rename is matched against the changed member's children and requires each
            // candidate's stored name to equal the old value; matching candidates are renamed in
            // place and returned.
            return ChangeMembersName(candidates, eventArgs.Member.Children, eventArgs.OldValue);
        }

        /// <inheritdoc />
        List<LocalDataTrackingId> ILocalDataTrackingListService.GetCurrentMappingsFromMemberList(string configurationObjectId, string coreObjectId, ChangedEventArgs eventArgs, bool exclusiveOr)
        {
            // Returns the stored entry objects themselves rather than wrappers, so callers see and
            // affect the live index; the exclusiveOr flag is not consulted on this path.
            if (!m_Dictionary.ContainsKey(configurationObjectId))
            {
                // configuration with this object id is not in dictionary
                return null;
            }

            Dictionary<string, List<LocalDataTrackingId>> blockDictionary = m_Dictionary[configurationObjectId];
            if (!blockDictionary.ContainsKey(coreObjectId))
            {
                // core object with this id is not in dictionary
                return null;
            }

            // Null children yields null, which callers can tell apart from an empty list meaning
            // that children exist but none matched.
            IMemberList members = eventArgs.Member.Children;
            if (members == null)
            {
                return null;
            }

            string oldMemberName = eventArgs.OldValue;
            // An entry is collected once per child it matches, so one entry can appear several
            // times in the result.
            return FindCurrentMembersByOrCondition(blockDictionary[coreObjectId], members, oldMemberName);
        }

        /// <inheritdoc />
        List<LocalDataTrackingId> ILocalDataTrackingListService.GetMappingsFromMemberList(string configurationObjectId, string coreObjectId, ChangedEventArgs eventArgs, bool exclusiveOr)
        {
            // Unlike the current-mappings variant, this returns new entries carrying each child's
            // quoted name path, with Bag pointing to the stored entry.
            return GetMappingsFromMemberList(configurationObjectId, coreObjectId, eventArgs, exclusiveOr);
        }

        /// <inheritdoc />
        List<LocalDataTrackingId> ILocalDataTrackingListService.GetMappings(string configurationObjectId, string coreObjectId, ChangedEventArgs eventArgs, bool exclusiveOr)
        {
            return GetMappings(configurationObjectId, coreObjectId, eventArgs, exclusiveOr);
        }

        /// <inheritdoc />
        List<LocalDataTrackingId> ILocalDataTrackingListService.GetMappingsByLocalId(string configurationObjectId, string coreObject, uint localId)
        {
            if (!m_Dictionary.ContainsKey(configurationObjectId))
            {
                // configuration with this object id is not in dictionary
                return null;
            }

            Dictionary<string, List<LocalDataTrackingId>> blockDictionary = m_Dictionary[configurationObjectId];
            if (!blockDictionary.ContainsKey(coreObject))
            {
                // core object with this id is not in dictionary
                return null;
            }

            List<LocalDataTrackingId> mappingList = blockDictionary[coreObject];
            if (mappingList == null)
            {
                return null;
            }

            // Always a new list, possibly empty; null is reserved for an unknown configuration, an
            // unknown core object or a null stored list.
            return mappingList.Where(item => item.LocalId == localId).ToList();
        }

        List<LocalDataTrackingId> ILocalDataTrackingListService.GetMappingsbyMemberId(string configurationObjectId, string coreObject, uint memberId)
        {
            if (!m_Dictionary.ContainsKey(configurationObjectId))
            {
                // configuration with this object id is not in dictionary
                return null;
            }

            Dictionary<string, List<LocalDataTrackingId>> blockDictionary = m_Dictionary[configurationObjectId];
            if (!blockDictionary.ContainsKey(coreObject))
            {
                // core object with this id is not in dictionary
                return null;
            }

            List<LocalDataTrackingId> mappingList = blockDictionary[coreObject];
            if (mappingList == null)
            {
                return null;
            }

            return mappingList.Where(item => item.MemberId == memberId).ToList();
        }

        /// <inheritdoc />
        List<LocalDataTrackingId> ILocalDataTrackingListService.GetMappingsByLidPath(string configurationObjectId, string coreObject, uint[] lidPath)
        {
            if (!m_Dictionary.ContainsKey(configurationObjectId))
            {
                // configuration with this object id is not in dictionary
                return null;
            }

            Dictionary<string, List<LocalDataTrackingId>> blockDictionary = m_Dictionary[configurationObjectId];
            if (!blockDictionary.ContainsKey(coreObject))
            {
                // core object with this id is not in dictionary
                return null;
            }

            List<LocalDataTrackingId> mappingList = blockDictionary[coreObject];
            if (mappingList == null)
            {
                return null;
            }

            // Path equality is decided by LidPath.Equal, so the array instances themselves do not
            // have to be the same.
            return mappingList.Where(item => LidPath.Equal(item.LidPath, lidPath)).ToList();
        }

        /// <inheritdoc />
        List<LocalDataTrackingId> ILocalDataTrackingListService.GetMappingsByNodeId(string configurationObjectId, string coreObject, string nodeId)
        {
            if (!m_Dictionary.ContainsKey(configurationObjectId))
            {
                // configuration with this object id is not in dictionary
                return null;
            }

            Dictionary<string, List<LocalDataTrackingId>> blockDictionary = m_Dictionary[configurationObjectId];
            if (!blockDictionary.ContainsKey(coreObject))
            {
                // core object with this id is not in dictionary
                return null;
            }

            List<LocalDataTrackingId> mappingList = blockDictionary[coreObject];
            if (mappingList == null)
            {
                return null;
            }

            // Equals is called on the stored node id with the argument, so a null nodeId argument
            // matches nothing and yields an empty list.
            return mappingList.Where(item => item.NodeId.Equals(nodeId)).ToList();
        }

        /// <inheritdoc />
        void ILocalDataTrackingListService.RemoveMapping(string configurationObjectId, string dbId)
        {
            // Drops the whole list of the given core object from this configuration only; the same
            // id under other configurations is untouched.
            if (!m_Dictionary.ContainsKey(configurationObjectId))
            {
                return;
            }

            Dictionary<string, List<LocalDataTrackingId>> blockDictionary = m_Dictionary[configurationObjectId];
            if (blockDictionary == null)
            {
                return;
            }

            if (!blockDictionary.ContainsKey(dbId))
            {
                return;
            }

            blockDictionary.Remove(dbId);
        }

        /// <inheritdoc />
        void ILocalDataTrackingListService.DisposeMappings(string configurationObjectId)
        {
            // Leaves the configuration key in place with an empty inner dictionary, so a later Add
            // reuses it; Remove(configurationObjectId) drops the key instead.
            if (!m_Dictionary.ContainsKey(configurationObjectId))
            {
                // configuration with this object id is not in dictionary
                return;
            }

            Dictionary<string, List<LocalDataTrackingId>> blockDictionary = m_Dictionary[configurationObjectId];
            foreach (KeyValuePair<string, List<LocalDataTrackingId>> item in blockDictionary)
            {
                // Clearing each list before dropping it also empties any list a caller still holds
                // from GetMappings(configurationObjectId, coreObject), which returns the live
                // list.
                item.Value.Clear();
            }

            blockDictionary.Clear();
        }

        /// <inheritdoc />
        void ILocalDataTrackingListService.ReplaceMappings(string configurationObjectId, string coreObject, string memberName, uint oldMemberId, uint newMemberId)
        {
            if (!m_Dictionary.ContainsKey(configurationObjectId))
            {
                // configuration with this object id is not in dictionary
                return;
            }

            Dictionary<string, List<LocalDataTrackingId>> configurationMappings = m_Dictionary[configurationObjectId];

            if (!configurationMappings.ContainsKey(coreObject))
            {
                // core object with this id is not in dictionary
                return;
            }

            List<LocalDataTrackingId> mappings = configurationMappings[coreObject];

            // old mapping to remove
            LocalDataTrackingId toRemove = FindTrackingIdByMemberId(mappings, oldMemberId);
            if (toRemove == null)
            {
                return;
            }

            // Removing first and then adding moves the replacement to the end of the list, so list
            // order does not follow member order.
            mappings.Remove(toRemove);

            // The replacement is built from just the old node id, the given name and the new
            // member id. Example: an entry with node id "n", member id 4 and ReplaceMappings(...,
            // "Speed", 4, 7) leaves one entry with node id "n", name "Speed" and member id 7.
            LocalDataTrackingId replacingTrackingId = new LocalDataTrackingId(toRemove.NodeId, memberName, newMemberId);
            mappings.Add(replacingTrackingId);
        }

        /// <inheritdoc />
        void ILocalDataTrackingListService.ReplaceMappings(string configurationObjectId, string coreObject, IStructureItem oldItem, IStructureItem newItem)
        {
            // Both items are read before the dictionary checks, so a null item fails even when the
            // configuration is unknown.
            uint[] oldLidPath = oldItem.LidPath();
            string oldName = oldItem.Name;

            uint[] newLidPath = newItem.LidPath();
            string newName = newItem.Name;

            if (!m_Dictionary.ContainsKey(configurationObjectId))
            {
                // configuration with this object id is not in dictionary
                return;
            }

            Dictionary<string, List<LocalDataTrackingId>> configurationMappings = m_Dictionary[configurationObjectId];

            if (!configurationMappings.ContainsKey(coreObject))
            {
                // core object with this id is not in dictionary
                return;
            }

            List<LocalDataTrackingId> mappings = configurationMappings[coreObject];

            // old mapping to remove
            LocalDataTrackingId toRemove = FindTrackingIdByLidPath(mappings, oldLidPath);
            if (toRemove == null)
            {
                return;
            }

            mappings.Remove(toRemove);

            // The node id survives the replacement while name and lid path are taken from the new
            // item, so the same tracked node keeps its identity across the change.
            LocalDataTrackingId replacingTrackingId = new LocalDataTrackingId(toRemove.NodeId, newName, newLidPath);
            mappings.Add(replacingTrackingId);
        }
        
        void ILocalDataTrackingListService.ReplaceMappings(
            string configurationObjectId,
            string oldCoreObject,
            uint oldMemberId,
            string newCoreObject,
            uint newMemberId,
            string nodeId,
            string memberName)
        {
            // Moves the entry with the given node id from the old core object's list to the new
            // core object's list, rebuilding it with the new member id and name; the old member id
            // is not used to find it.
            if (!m_Dictionary.ContainsKey(configurationObjectId))
            {
                // configuration with this object id is not in dictionary
                return;
            }

            Dictionary<string, List<LocalDataTrackingId>> configurationMappings = m_Dictionary[configurationObjectId];

            if (!configurationMappings.ContainsKey(oldCoreObject))
            {
                // core object with this id is not in dictionary
                return;
            }
            
            List<LocalDataTrackingId> oldMappings = configurationMappings[oldCoreObject];

            // old mapping to remove
            LocalDataTrackingId toRemove = FindTrackingIdByNodeId(oldMappings, nodeId);
            if (toRemove == null)
            {
                return;
            }

            oldMappings.Remove(toRemove);

            // A new core object list is created with just this entry when the target core object
            // is not yet tracked.
            if (!configurationMappings.ContainsKey(newCoreObject))
            {
                List<LocalDataTrackingId> newMappings = new List<LocalDataTrackingId>
                                                        {
                                                            new LocalDataTrackingId(nodeId, memberName, newMemberId)
                                                        };
                configurationMappings.Add(newCoreObject, newMappings);

                return;
            }

            LocalDataTrackingId replacingTrackingId = new LocalDataTrackingId(nodeId, memberName, newMemberId);

            List<LocalDataTrackingId> allMappings = configurationMappings[newCoreObject];
            // When the target list already has an entry with this node id, that existing entry is
            // kept and nothing is added, so the move ends with only the target's existing entry.
            // If old and new core object are the same, the entry was just removed, so this check
            // finds nothing and the rebuilt entry is appended.
            if (FindTrackingIdByNodeId(allMappings, nodeId) != null)
            {
                return;
            }

            allMappings.Add(replacingTrackingId);
        }
        
        void ILocalDataTrackingListService.ReplaceMappings(
            string configurationObjectId,
            string oldCoreObject,
            uint[] oldLidPath,
            string newCoreObject,
            uint[] newLidPath,
            string nodeId,
            string oldName,
            string newName)
        {
            // Same move as the member-id overload, but the rebuilt entry carries the new lid path
            // and new name; the old lid path and old name play no part in the lookup.
            if (!m_Dictionary.ContainsKey(configurationObjectId))
            {
                // configuration with this object id is not in dictionary
                return;
            }

            Dictionary<string, List<LocalDataTrackingId>> configurationMappings = m_Dictionary[configurationObjectId];

            if (!configurationMappings.ContainsKey(oldCoreObject))
            {
                // core object with this id is not in dictionary
                return;
            }

            List<LocalDataTrackingId> oldMappings = configurationMappings[oldCoreObject];

            // old mapping to remove
            LocalDataTrackingId toRemove = FindTrackingIdByNodeId(oldMappings, nodeId);
            // Found by node id in the old core object's list; a missing node id leaves both lists
            // untouched.
            if (toRemove == null)
            {
                return;
            }

            oldMappings.Remove(toRemove);

            // An unknown target core object gets a fresh list holding only the rebuilt entry.
            if (!configurationMappings.ContainsKey(newCoreObject))
            {
                List<LocalDataTrackingId> mappings = new List<LocalDataTrackingId>()
                                                   {
                                                       new LocalDataTrackingId(nodeId, newName, newLidPath)
                                                   };
                configurationMappings.Add(newCoreObject, mappings);

                return;
            }

            LocalDataTrackingId replacingTrackingId = new LocalDataTrackingId(nodeId, newName, newLidPath);

            List<LocalDataTrackingId> allMappings = configurationMappings[newCoreObject];
            // An existing entry with the same node id in the target list wins, and the rebuilt
            // entry is discarded.
            if (FindTrackingIdByNodeId(allMappings, nodeId) != null)
            {
                return;
            }

            allMappings.Add(replacingTrackingId);
        }

        /// <inheritdoc />
        List<LocalDataTrackingId> ILocalDataTrackingListService.GetMappings(string configurationObjectId, string coreObject)
        {
            if (!m_Dictionary.ContainsKey(configurationObjectId))
            {
                // configuration with this object id is not in dictionary
                return null;
            }

            Dictionary<string, List<LocalDataTrackingId>> blockDictionary = m_Dictionary[configurationObjectId];
            if (!blockDictionary.ContainsKey(coreObject))
            {
                // core object with this id is not in dictionary
                return null;
            }

            // Returns the live stored list, not a copy, so changes made by the caller change the
            // index directly.
            return blockDictionary[coreObject];
        }

        /// <inheritdoc />
        void ILocalDataTrackingListService.Add(string configurationObjectId, string coreObjectId, LocalDataTrackingId localDataMapping)
        {
            // Null or empty ids and a null mapping are ignored silently instead of raising.
            if (string.IsNullOrEmpty(configurationObjectId))
            {
                return;
            }

            if (string.IsNullOrEmpty(coreObjectId))
            {
                return;
            }

            if (localDataMapping == null)
            {
                return;
            }

            if (!m_Dictionary.ContainsKey(configurationObjectId))
            {
                // add configuration
                m_Dictionary.Add(configurationObjectId, new Dictionary<string, List<LocalDataTrackingId>>());
            }

            Dictionary<string, List<LocalDataTrackingId>> blockMappings = m_Dictionary[configurationObjectId];

            if (!blockMappings.ContainsKey(coreObjectId))
            {
                // add core object
                blockMappings.Add(coreObjectId, new List<LocalDataTrackingId>());
            }

            // check to add mapping
            List<LocalDataTrackingId> mappings = blockMappings[coreObjectId];
            // Duplicates, as judged by List.Contains and so by the entry type's Equals, are not
            // added a second time.
            if (!mappings.Contains(localDataMapping))
            {
                mappings.Add(localDataMapping);
            }
        }

        /// <summary>
        ///   Removes local data tracking ids for the specified configuration.
        /// </summary>
        /// <param name="configurationObjectId"> The ID of the configuration object. </param>
        public void Remove(string configurationObjectId)
        {
            if (!m_Dictionary.ContainsKey(configurationObjectId))
            {
                // configuration with this object id is not in dictionary
                return;
            }

            // Clearing empties the inner dictionary before the key is dropped; the per-core-object
            // lists themselves are not cleared, unlike in DisposeMappings.
            m_Dictionary[configurationObjectId].Clear();
            m_Dictionary.Remove(configurationObjectId);
        }

        /// <summary>
        /// Removes element by list of mapping from PlcAbstraction.
        /// </summary>
        /// <param name="configurationObjectId">configuration unique object id</param>
        /// <param name="trackingId">tracking id that should be removed</param>
        public void Remove(string configurationObjectId, LocalDataTrackingId trackingId)
        {
            if (!m_Dictionary.ContainsKey(configurationObjectId))
            {
                // configuration with this object id is not in dictionary
                return;
            }

            Dictionary<string, List<LocalDataTrackingId>> blockDictionary = m_Dictionary[configurationObjectId];
            // the core object is not known here, so the entry is removed from every core object list
            foreach (List<LocalDataTrackingId> list in blockDictionary.Values)
            {
                // List.Remove removes only the first equal entry of each list, and lists without
                // it are left as they are.
                list.Remove(trackingId);
            }
        }

        /// <summary>
        /// Removes element by list of mapping from PlcAbstraction.
        /// </summary>
        /// <param name="configurationObjectId">configuration unique object id</param>
        /// <param name="coreObjectId">block unique object id</param>
        /// <param name="trackingId">tracking id that should be removed</param>
        public void Remove(string configurationObjectId, string coreObjectId, LocalDataTrackingId trackingId)
        {
            if (!m_Dictionary.ContainsKey(configurationObjectId))
            {
                // configuration with this object id is not in dictionary
                return;
            }

            Dictionary<string, List<LocalDataTrackingId>> blockDictionary = m_Dictionary[configurationObjectId];
            if (!blockDictionary.ContainsKey(coreObjectId))
            {
                // core object with this id is not in dictionary
                return;
            }

            List<LocalDataTrackingId> list = blockDictionary[coreObjectId];
            // Returns quietly when the entry is absent; otherwise only its first occurrence is
            // removed.
            if (!list.Contains(trackingId))
            {
                return;
            }

            list.Remove(trackingId);
        }

        /// <summary>
        /// Gets mapped members from eventargs member list.
        /// </summary>
        /// <param name="configurationObjectId">configuration unique object id</param>
        /// <param name="coreObjectId">block unique object id</param>
        /// <param name="eventArgs">member list</param>
        /// <param name="orWithName">flag to search by null id and name</param>
        /// <returns>tracking ids</returns>
        private List<LocalDataTrackingId> GetMappingsFromMemberList(string configurationObjectId, string coreObjectId, ChangedEventArgs eventArgs, bool orWithName)
        {
            // The orWithName flag and the old member name do not affect this lookup; children are
            // matched by ids alone.
            if (!m_Dictionary.ContainsKey(configurationObjectId))
            {
                // configuration with this object id is not in dictionary
                return null;
            }

            Dictionary<string, List<LocalDataTrackingId>> blockDictionary = m_Dictionary[configurationObjectId];
            if (!blockDictionary.ContainsKey(coreObjectId))
            {
                // core object with this id is not in dictionary
                return null;
            }

            IMemberList members = eventArgs.Member.Children;
            if (members == null)
            {
                return null;
            }

            string oldMemberName = eventArgs.OldValue;

            // Each result is a new entry that copies the stored fields, adds the child's quoted
            // name path and keeps the stored entry in Bag for callers that need to update it.
            return FindMembersByOrCondition(blockDictionary[coreObjectId], members);
        }

        /// <summary>
        /// Gets mapped member from eventargs.
        /// </summary>
        /// <param name="configurationObjectId">configuration unique object id</param>
        /// <param name="coreObjectId">block unique object id</param>
        /// <param name="eventArgs">changed event args</param>
        /// <param name="orWithName">flag to search by null id and name</param>
        /// <returns>tracking ids</returns>
        private List<LocalDataTrackingId> GetMappings(string configurationObjectId, string coreObjectId, ChangedEventArgs eventArgs, bool orWithName)
        {
            if (!m_Dictionary.ContainsKey(configurationObjectId))
            {
                // configuration with this object id is not in dictionary
                return null;
            }

            Dictionary<string, List<LocalDataTrackingId>> blockDictionary = m_Dictionary[configurationObjectId];
            if (!blockDictionary.ContainsKey(coreObjectId))
            {
                // core object with this id is not in dictionary
                return null;
            }

            // Matches against the changed member itself, not its children, and returns the stored
            // entries in list order.
            return blockDictionary[coreObjectId].Where(item => Or(item, eventArgs)).ToList();
        }

        private static LocalDataTrackingId FindTrackingIdByMemberId(IEnumerable<LocalDataTrackingId> mappings, uint memberId)
        {
            // FirstOrDefault gives the first match in list order or null; the ReplaceMappings
            // callers treat null as "not tracked" and stop.
            return mappings.FirstOrDefault(mapping => mapping.MemberId == memberId);
        }

        private static LocalDataTrackingId FindTrackingIdByLidPath(IEnumerable<LocalDataTrackingId> mappings, IReadOnlyList<uint> lidPath)
        {
            // Comparison goes through LidPath.Equal, matching the lid-path lookups above.
            return mappings.FirstOrDefault(mapping => LidPath.Equal(mapping.LidPath, lidPath));
        }

        private static LocalDataTrackingId FindTrackingIdByNodeId(IEnumerable<LocalDataTrackingId> mappings, string nodeId)
        {
            // Equals is called on each stored node id, so the first entry whose node id equals the
            // argument is returned.
            return mappings.FirstOrDefault(mapping => mapping.NodeId.Equals(nodeId));
        }

        /// <summary>
        /// The entries in the list come from the stored lists, so AdjustName changes the index
        /// itself and the same objects are returned.
        /// </summary>
        private static List<LocalDataTrackingId> ChangeMembersName(IReadOnlyCollection<LocalDataTrackingId> list, IMemberList members, string oldMemberName)
        {
            List<LocalDataTrackingId> result = new List<LocalDataTrackingId>();
            foreach (IMember member in members)
            {
                // An entry qualifies only when its stored name equals the old name and at least
                // one id matches this child.
                List<LocalDataTrackingId> propose = list.Where(item => Or(item, member, oldMemberName)).ToList();
                foreach (LocalDataTrackingId tracking in propose)
                {
                    // An entry matching several children is renamed once per child, so the last
                    // matching child's name sticks and the entry appears several times in the
                    // result.
                    tracking.AdjustName(member.Name);
                    result.Add(tracking);
                }
            }

            return result;
        }
        
        /// <summary>
        /// True when any one of member id, lid path or local id matches. Example: stored member id
        /// 5 and local id 9 against a member with id 5 and local id 3 gives true through the member
        /// id alone.
        /// </summary>
        private static bool Or(LocalDataTrackingId item, IMember member)
        {
            bool orMemberId = item.MemberId == member.Id;
            bool orLidPath = item.LidPath == member.LidPath;
            bool orLocalId = item.LocalId == member.LocalId;

            return orMemberId || orLidPath || orLocalId;
        }
        
        /// <summary>
        /// Despite the name, the old name must match in every branch, and then any one id suffices.
        /// Example: name "A" equal to the old name and local id 9 against a member with local id 9
        /// gives true; a different name gives false whatever the ids.
        /// </summary>
        private static bool Or(LocalDataTrackingId item, IMember member, string oldMemberName)
        {
            // Calling Equals on the stored name means a null oldMemberName never matches.
            bool orName = item.Name.Equals(oldMemberName);
            bool orMemberId = item.MemberId == member.Id;
            bool orLidPath = item.LidPath == member.LidPath;
            bool orLocalId = item.LocalId == member.LocalId;

            return (orName && orMemberId) || (orName && orLocalId) || (orName && orLidPath);
        }

        /// <summary>
        /// Evaluates the same condition as the three-argument Or: name equal to the old name plus
        /// at least one matching id.
        /// </summary>
        private static bool And(LocalDataTrackingId item, IMember member, string oldMemberName)
        {
            bool orName = item.Name.Equals(oldMemberName);
            bool orMemberId = item.MemberId == member.Id;
            bool orLidPath = item.LidPath == member.LidPath;
            bool orLocalId = item.LocalId == member.LocalId;

            return (orName && orMemberId) || (orName && orLocalId) || (orName && orLidPath);
        }

        /// <summary>
        /// Compares against the changed member itself rather than one of its children, with no name
        /// check.
        /// </summary>
        private static bool Or(LocalDataTrackingId item, ChangedEventArgs eventArgs)
        {
            IMember member = eventArgs.Member;

            bool orMemberId = item.MemberId == member.Id;
            bool orLidPath = item.LidPath == member.LidPath;
            bool orLocalId = item.LocalId == member.LocalId;

            return orMemberId || orLidPath || orLocalId;
        }

        /// <summary>
        /// The old name is taken from the event's OldValue, and it must match together with at
        /// least one of the ids.
        /// </summary>
        private static bool OrWithName(LocalDataTrackingId item, ChangedEventArgs eventArgs)
        {
            IMember member = eventArgs.Member;

            bool orName = item.Name.Equals(eventArgs.OldValue);
            bool orMemberId = item.MemberId == member.Id;
            bool orLidPath = item.LidPath == member.LidPath;
            bool orLocalId = item.LocalId == member.LocalId;

            return (orName && orMemberId) || (orName && orLidPath) || (orName && orLocalId);
        }

        /// <summary>
        /// Strictest match: name and all three ids must agree at once. Example: matching name and
        /// member id but a different local id gives false.
        /// </summary>
        private static bool And(LocalDataTrackingId item, ChangedEventArgs eventArgs)
        {
            IMember member = eventArgs.Member;

            bool orName = item.Name.Equals(eventArgs.OldValue);
            bool orMemberId = item.MemberId == member.Id;
            bool orLidPath = item.LidPath == member.LidPath;
            bool orLocalId = item.LocalId == member.LocalId;

            return orName && orMemberId && orLidPath && orLocalId;
        }

        /// <summary>
        /// Collects stored entry objects, not copies, appending the matches of each child in turn,
        /// so an entry matching two children is listed twice.
        /// </summary>
        private static List<LocalDataTrackingId> FindCurrentMembersByOrCondition(List<LocalDataTrackingId> list, IMemberList members, string oldMemberName)
        {
            List<LocalDataTrackingId> result = new List<LocalDataTrackingId>();
            foreach (IMember member in members)
            {
                result.AddRange(list.Where(item => Or(item, member, oldMemberName)).ToList());
            }

            return result;
        }

        /// <summary>
        /// Matches each child by any id without checking names, wrapping every hit in a new entry
        /// that carries the child's quoted name path.
        /// </summary>
        private static List<LocalDataTrackingId> FindMembersByOrCondition(IReadOnlyCollection<LocalDataTrackingId> list, IMemberList members)
        {
            List<LocalDataTrackingId> result = new List<LocalDataTrackingId>();
            foreach (IMember member in members)
            {
                List<LocalDataTrackingId> foundTrackingIds = list.Where(item => Or(item, member)).ToList();
                foreach (LocalDataTrackingId trackingId in foundTrackingIds)
                {
                    LocalDataTrackingId memberTrackingId = new LocalDataTrackingId(trackingId.NodeId, trackingId.Name, trackingId.MemberId, trackingId.LocalId, trackingId.LidPath, member.QuotedNamePath());
                    // Bag links the wrapper back to the stored entry, since the wrapper itself is
                    // not part of the index.
                    memberTrackingId.Bag = trackingId;

                    result.Add(memberTrackingId);
                }
            }

            return result;
        }
        
        /// <summary>
        /// Same wrapping as the id-only overload, but each hit must also carry the old name.
        /// </summary>
        private static List<LocalDataTrackingId> FindMembersByOrCondition(IReadOnlyCollection<LocalDataTrackingId> list, IMemberList members, string oldMemberName)
        {
            List<LocalDataTrackingId> result = new List<LocalDataTrackingId>();
            foreach (IMember member in members)
            {
                List<LocalDataTrackingId> foundTrackingIds = list.Where(item => Or(item, member, oldMemberName)).ToList();
                foreach (LocalDataTrackingId trackingId in foundTrackingIds)
                {
                    LocalDataTrackingId memberTrackingId = new LocalDataTrackingId(trackingId.NodeId, trackingId.Name, trackingId.MemberId, trackingId.LocalId, trackingId.LidPath, member.QuotedNamePath());
                    memberTrackingId.Bag = trackingId;

                    result.Add(memberTrackingId);
                }
            }

            return result;
        }
        
        /// <summary>
        /// Returns stored entries that satisfy the name-plus-id condition, once per matching child.
        /// </summary>
        private static List<LocalDataTrackingId> FindCurrentMembersByAndCondition(IReadOnlyCollection<LocalDataTrackingId> list, IMemberList members, string oldMemberName)
        {
            List<LocalDataTrackingId> result = new List<LocalDataTrackingId>();
            foreach (IMember member in members)
            {
                result.AddRange(list.Where(item => And(item, member, oldMemberName)).ToList());
            }

            return result;
        }
        
        /// <summary>
        /// Builds wrappers with the child's quoted name path like the Or variant, but sets no Bag,
        /// so these results do not lead back to the stored entry.
        /// </summary>
        private static List<LocalDataTrackingId> FindMembersByAndCondition(IReadOnlyCollection<LocalDataTrackingId> list, IMemberList members, string oldMemberName)
        {
            List<LocalDataTrackingId> result = new List<LocalDataTrackingId>();
            foreach (IMember member in members)
            {
                List<LocalDataTrackingId> foundTrackingIds = list.Where(item => And(item, member, oldMemberName)).ToList();
                foreach (LocalDataTrackingId trackingId in foundTrackingIds)
                {
                    LocalDataTrackingId localDataTrackingId = new LocalDataTrackingId(trackingId.NodeId, trackingId.Name, trackingId.MemberId, trackingId.LocalId, trackingId.LidPath, member.QuotedNamePath());

                    result.Add(localDataTrackingId);
                }
            }

            return result;
        }
    }
}
