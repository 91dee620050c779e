/*
 * Groups interface list handlers by category key for the server side, building on the common list
 * handler base. AddList turns the requested list type into one of three category keys before
 * creating the handler. GetServerInterfaceNodeLists asks the base for a combined list using the
 * type's enum name. FindByCoreObject searches the handlers stored under the interface key, and the
 * remaining interface members pass straight to the base class.
 */
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.Utilities.Describing;
using Siemens.Welrator.OpcUa.Utilities;
using Siemens.Welrator.OpcUa.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;

namespace Siemens.Welrator.OpcUa.BusinessLogic.DataHandler
{
    internal class ServerInterfaceListsHandler : CommonInterfaceListsHandler, IServerInterfaceListsHandler
    {
        /// <summary>
        /// Category keys under which handlers are created and stored in the base dictionary.
        /// </summary>
        private const string s_Interface = "Interface";
        private const string s_WelratorNodeList = "WelratorNodeList";
        private const string s_WelratorElementList = "WelratorElementList";

        public IDictionary<string, List<IInterfaceListHandler>> GetServerInterfaceHandlers => m_InternalDictionaryOfListHandlers;

        /// <summary>
        /// A type outside the three handled cases creates nothing and returns null.
        /// </summary>
        IInterfaceListHandler IServerInterfaceListsHandler.AddList(ServerInterfaceListTypes.Types type, string coreObjectId, string name)
        {
            IInterfaceListHandler result = null;
            switch (type)
            {
                case ServerInterfaceListTypes.Types.Interface:
                    result = CreateInterfaceListHandler(s_Interface, coreObjectId, name);
                    break;

                case ServerInterfaceListTypes.Types.SimaticNodeList:
                    result = CreateInterfaceListHandler(s_WelratorNodeList, coreObjectId, name);
                    break;

                case ServerInterfaceListTypes.Types.SimaticElementList:
                    result = CreateInterfaceListHandler(s_WelratorElementList, coreObjectId, name);
                    break;
            }
            return result;
        }

        /// <summary>
        /// The key is the enum member name; for example, Types.Interface becomes "Interface", the
        /// same text as s_Interface.
        /// </summary>
        List<IInterfaceListHandler> IServerInterfaceListsHandler.GetServerInterfaceNodeLists(ServerInterfaceListTypes.Types types)
        {
            return CreateCompositeList(types.ToString());
        }
        void IServerInterfaceListsHandler.RemoveList(IInterfaceListHandler listHandler)
        {
            RemoveList(listHandler);
        }

        void IServerInterfaceListsHandler.ClearAll()
        {
            ClearAll();
        }

        bool IServerInterfaceListsHandler.Contains(IInterfaceListHandler listHandler)
        {
            return Contains(listHandler);
        }

        /// <summary>
        /// Looks only in the interface category. Returns the first handler whose CoreObjectId
        /// equals the given id, or null when the category is missing or nothing matches.
        /// </summary>
        IInterfaceListHandler IServerInterfaceListsHandler.FindByCoreObject(string coreObjectId)
        {
            var dictionary = GetServerInterfaceHandlers;
            if (dictionary == null)
                return null;
            if (!dictionary.ContainsKey(s_Interface))
                return null;

            return dictionary[s_Interface].FirstOrDefault(handler => handler.CoreObjectId == coreObjectId);
        }
    }
}
