/*
 * Stores two independent change lists, structure and mapping, each grouped by interface id, with
 * items kept in insertion order and duplicates allowed. Recorders append through the Add methods,
 * journals read lists back through the Get methods, and AddJournalContent copies another
 * instance's items in.
 */
using System;
using System.Collections.Generic;

namespace Siemens.Welrator.OpcUa.BusinessLogic.ClientNodeSetChange.Implementation
{
    public class ChangeJournalContent
    {
        private readonly IDictionary<string, IList<ChangeJournalItem>> m_StructureChanges = new Dictionary<string, IList<ChangeJournalItem>>();
        private readonly IDictionary<string, IList<ChangeJournalItem>> m_MappingChanges = new Dictionary<string, IList<ChangeJournalItem>>();
      
        public void Clear()
        {
            m_StructureChanges.Clear();
            m_MappingChanges.Clear();
        }

        public void AddStructureChange(string clientName, string interfaceId, string nodeId, string changeId, string changeValue)
        {
            if (interfaceId == null)
            {
                throw new ArgumentNullException("interfaceId");
            }

            AddToDictionary(m_StructureChanges, clientName, interfaceId, nodeId, changeId, changeValue);
        }

        /// <summary>
        /// Returns the stored list itself, so later additions show up in it and changes made
        /// through it alter this content. An unknown id gets a new empty list that is not stored. A
        /// null id makes the dictionary throw ArgumentNullException.
        /// </summary>
        public IList<ChangeJournalItem> GetMappingChangesFor(string interfaceId)
        {
            IList<ChangeJournalItem> value;
            if (!m_MappingChanges.TryGetValue(interfaceId, out value))
            {
                value = new List<ChangeJournalItem>();
            }

            return value;
        }

        public IList<ChangeJournalItem> GetStructureChangesFor(string interfaceId)
        {
            IList<ChangeJournalItem> value;
            if (!m_StructureChanges.TryGetValue(interfaceId, out value))
            {
                value = new List<ChangeJournalItem>();
            }

            return value;
        }

        public void AddMappingChange(string clientName, string interfaceId, string nodeId, string changeId, string changeValue)
        {
            if (interfaceId == null)
            {
                throw new ArgumentNullException("interfaceId");
            }

            AddToDictionary(m_MappingChanges, clientName, interfaceId, nodeId, changeId, changeValue);
        }

        /// <summary>
        /// Copies each item as a new ChangeJournalItem, mapping lists first and then structure
        /// lists, appending after any existing entries for the same id. The source must be another
        /// instance: passing this one would add to the lists being enumerated, and the enumeration
        /// would then throw.
        /// </summary>
        public void AddJournalContent(ChangeJournalContent changeJournalContent)
        {
            if (changeJournalContent == null)
            {
                throw new ArgumentNullException("changeJournalContent");
            }

            foreach (var pair in changeJournalContent.m_MappingChanges)
            {
                foreach (var item in pair.Value)
                {
                    AddMappingChange(item.ClientName, pair.Key, item.NodeId, item.ChangeId, item.ChangeValue);
                }
            }

            foreach (var pair in changeJournalContent.m_StructureChanges)
            {
                foreach (var item in pair.Value)
                {
                    AddStructureChange(item.ClientName, pair.Key, item.NodeId, item.ChangeId, item.ChangeValue);
                }
            }
        }
        /// <summary>
        /// Creates and registers the list on the first change for an interface id. clientName,
        /// nodeId, changeId and changeValue are stored as given, including null.
        /// </summary>
        private void AddToDictionary(IDictionary<string, IList<ChangeJournalItem>> dictionary, string clientName, string interfaceId, string nodeId, string changeId, string changeValue)
        {
            IList<ChangeJournalItem> list;
            if (!dictionary.TryGetValue(interfaceId, out list))
            {
                list = new List<ChangeJournalItem>();
                dictionary.Add(interfaceId, list);
            }
            list.Add(new ChangeJournalItem()
            {
                ClientName = clientName,
                NodeId = nodeId,
                ChangeId = changeId,
                ChangeValue = changeValue
            });
        }
    }

}
