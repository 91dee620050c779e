/*
 * Keeps the client's interface lists, sorted into four kinds (Read, Write, Method and Interface),
 * by turning each enum kind into a string key and passing it to the inherited list-handling code.
 * AddList creates one handler for a single kind. GetClientInterfaceNodeLists gathers the lists for
 * any mix of kinds. Remove and lookup calls go straight to the base class.
 */
using System.Collections.Generic;
using System.Linq;
using Siemens.Welrator.OpcUa.BusinessLogic.DataModel;

namespace Siemens.Welrator.OpcUa.BusinessLogic.DataHandler
{
    internal class ClientInterfaceListHandler : CommonInterfaceListsHandler, IClientInterfaceListsHandler
    {
        #region Attributes

        /// <summary>
        /// These four strings are the only kind keys this class passes to
        /// CreateInterfaceListHandler and CreateCompositeList, so adding, fetching and removing all
        /// agree on the same name for each kind.
        /// </summary>
        private const string s_Interface = "Interface";
        private const string s_Method = "Method";
        private const string s_Read = "Read";
        private const string s_Write = "Write";

        #endregion

        #region Methods

        IDictionary<string, List<IInterfaceListHandler>> IClientInterfaceListsHandler.GetClientInterfaceHandlers
        {
            get { return GetInterfaceHandlers; }
        }

        IInterfaceListHandler IClientInterfaceListsHandler.AddList(ClientInterfaceListTypes.Types type, string coreObjectId, string name)
        {
            // The switch matches only a single kind, so a combined value such as Read | Write, or
            // zero, hits no case and the method returns null without creating anything.
            IInterfaceListHandler interfaceListHandler = null;

            switch (type)
            {
                case ClientInterfaceListTypes.Types.Read:
                    interfaceListHandler = CreateInterfaceListHandler(s_Read, coreObjectId, name);
                    break;
                case ClientInterfaceListTypes.Types.Write:
                    interfaceListHandler = CreateInterfaceListHandler(s_Write, coreObjectId, name);
                    break;
                case ClientInterfaceListTypes.Types.Method:
                    interfaceListHandler = CreateInterfaceListHandler(s_Method, coreObjectId, name);
                    break;
                case ClientInterfaceListTypes.Types.Interface:
                    interfaceListHandler = CreateInterfaceListHandler(s_Interface, coreObjectId, name);
                    break;
            }

            return interfaceListHandler;
        }

        List<IInterfaceListHandler> IClientInterfaceListsHandler.GetClientInterfaceNodeLists(ClientInterfaceListTypes.Types types)
        {
            // If types is zero, every flag test fails and the caller gets an empty list rather
            // than null.
            List<IInterfaceListHandler> result = new List<IInterfaceListHandler>();

            // Each kind is tested as its own bit flag, so one call can gather several kinds and
            // the result lists them in the order Read, Write, Method, Interface.
            if ((types & ClientInterfaceListTypes.Types.Read) == ClientInterfaceListTypes.Types.Read)
            {
                result.AddRange(CreateCompositeList(s_Read).ToList());
            }
            if ((types & ClientInterfaceListTypes.Types.Write) == ClientInterfaceListTypes.Types.Write)
            {
                result.AddRange(CreateCompositeList(s_Write).ToList());
            }
            if ((types & ClientInterfaceListTypes.Types.Method) == ClientInterfaceListTypes.Types.Method)
            {
                result.AddRange(CreateCompositeList(s_Method).ToList());
            }
            if ((types & ClientInterfaceListTypes.Types.Interface) == ClientInterfaceListTypes.Types.Interface)
            {
                result.AddRange(CreateCompositeList(s_Interface).ToList());
            }

            return result;
        }

        void IClientInterfaceListsHandler.RemoveList(IInterfaceListHandler listHandler)
        {
            // Inside an explicit interface member, this.RemoveList resolves to the inherited class
            // method, not back to this member, so there is no recursion.
            this.RemoveList(listHandler);
        }

        bool IClientInterfaceListsHandler.Contains(IInterfaceListHandler listHandler)
        {
            // Goes to the inherited Contains in the same way as RemoveList above.
            return this.Contains(listHandler);
        }

        #endregion
    }
}
