/*
 * Keeps interface list handlers grouped under string keys in one dictionary that derived classes
 * share. CreateInterfaceListHandler reuses a handler when the key already holds one with the same
 * core object id, so each key and core object id pair maps to a single handler. HasList and
 * FindInterfaceListHandler search one key, while Contains and RemoveList search every key's list.
 */
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler.Lists;
using System.Collections.Generic;
using System.Linq;

namespace Siemens.Welrator.OpcUa.BusinessLogic.DataHandler
{
    internal abstract class CommonInterfaceListsHandler
    {
        /// <summary>
        /// Maps a key to its handlers; a key whose list has been emptied by RemoveList stays in the
        /// map until ClearAll.
        /// </summary>
        protected readonly Dictionary<string, List<IInterfaceListHandler>> m_InternalDictionaryOfListHandlers = new Dictionary<string, List<IInterfaceListHandler>>();

        protected CommonInterfaceListsHandler()
        {
        }

        /// <summary>
        /// Returns the live dictionary, not a copy, so changes made through it affect this
        /// instance.
        /// </summary>
        protected IDictionary<string, List<IInterfaceListHandler>> GetInterfaceHandlers
        {
            get { return m_InternalDictionaryOfListHandlers; }
        }

        /// <summary>
        /// Copies the key's handlers into a new list, so callers can add or remove entries without
        /// changing the stored list; an unknown key or a null list gives an empty list.
        /// </summary>
        protected List<IInterfaceListHandler> CreateCompositeList(string key)
        {
            var compositeList = new List<IInterfaceListHandler>();
            if (!m_InternalDictionaryOfListHandlers.ContainsKey(key))
            {
                return compositeList;
            }

            var interfaceHandlers = m_InternalDictionaryOfListHandlers[key];
            if (interfaceHandlers == null)
            {
                return compositeList;
            }

            compositeList.AddRange(interfaceHandlers);
            return compositeList;
        }

        protected bool Contains(IInterfaceListHandler listHandler)
        {
            // Flattens all keys' lists and matches by Id, not by reference, so another instance
            // with the same Id counts as present.
            return m_InternalDictionaryOfListHandlers.SelectMany(listOfListHandlers => listOfListHandlers.Value).Any(handler => handler.Id == listHandler.Id);
        }

        protected void RemoveList(IInterfaceListHandler listHandler)
        {
            // Runs over every key and removes the first equal entry from each list that holds the
            // handler.
            foreach (List<IInterfaceListHandler> interfaceHandlers in m_InternalDictionaryOfListHandlers.Values)
            {
                if (interfaceHandlers.Contains(listHandler))
                {
                    interfaceHandlers.Remove(listHandler);
                }
            }
        }

        protected void ClearAll()
        {
            m_InternalDictionaryOfListHandlers.Clear();
        }

        /// <summary>
        /// Example: calling twice with key "A" and id "42" creates and stores a handler the first
        /// time and returns that same handler the second time, ignoring the second name.
        /// </summary>
        protected IInterfaceListHandler CreateInterfaceListHandler(string key, string coreObjectId, string name)
        {
            if (HasList(key, coreObjectId))
            {
                return FindInterfaceListHandler(key, coreObjectId);
            }

            var interfaceListHandler = CreateHandlerInstance(coreObjectId, name);
            if (m_InternalDictionaryOfListHandlers.ContainsKey(key))
            {
                m_InternalDictionaryOfListHandlers[key].Add(interfaceListHandler);
            }
            else
            {
                List<IInterfaceListHandler> listHandlers = new List<IInterfaceListHandler>{interfaceListHandler};
                m_InternalDictionaryOfListHandlers.Add(key, listHandlers);
            }
            return interfaceListHandler;
        }

        private IInterfaceListHandler FindInterfaceListHandler(string key, string coreObjectId)
        {
            if (!m_InternalDictionaryOfListHandlers.ContainsKey(key))
            {
                return null;
            }

            return m_InternalDictionaryOfListHandlers[key].FirstOrDefault(listEl => listEl.CoreObjectId == coreObjectId);
        }

        protected bool HasList(string key, string coreObject)
        {
            if (!m_InternalDictionaryOfListHandlers.ContainsKey(key))
            {
                return false;
            }

            return m_InternalDictionaryOfListHandlers[key].Any(listEl => listEl.CoreObjectId == coreObject);
        }

        private static IInterfaceListHandler CreateHandlerInstance(string coreObjectId, string name)
        {
            return new NodeListHandler(name, coreObjectId);
        }
    }
}
