using System;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Nodes
{
    /// <summary>
    /// Encapsulates the creation of Parameter Lists which holds actual data
    /// </summary>
    internal class TreeNodeFactory
    {
        #region Public Methods
        /// <summary>
        /// This method would create write list items that hold the write parameters data
        /// </summary>
        /// <returns>WriteList</returns>
        public static IWriteList CreateWriteList(string name, string coreObjectId, string clientInterfaceId, IServiceFactory serviceProvider, object parent, Func<string, IInterfaceListHandler, bool> compareFunc)
        {
            // The core object id goes to both the constructor and the initializer, so both places
            // hold the same value.
            return new WriteList(name, coreObjectId, compareFunc)
            {
                CoreObjectId = coreObjectId,
                CorrespondingConfigurationObjectId = clientInterfaceId,
                ServiceProvider = serviceProvider,
                Parent = parent
            };
        }

        /// <summary>
        /// Creates the read list.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="coreObjectId">The core object identifier.</param>
        /// <param name="clientInterfaceId">The client interface identifier.</param>
        /// <param name="serviceProvider">The service provider.</param>
        /// <param name="parent">The parent.</param>
        /// <param name="compareFunc">The parameter is of type string, because the methode is used from all derived lists</param>
        /// <returns>IReadList</returns>
        public static IReadList CreateReadList(string name, string coreObjectId, string clientInterfaceId, IServiceFactory serviceProvider, object parent, Func<string, IInterfaceListHandler, bool> compareFunc)
        {
            // Read lists are set up the same way as write and method lists, so all three share one
            // parent and service provider.
            return new ReadList(name, coreObjectId, compareFunc)
            {
                CoreObjectId = coreObjectId,
                CorrespondingConfigurationObjectId = clientInterfaceId,
                ServiceProvider = serviceProvider,
                Parent = parent
            };
        }

        /// <summary>
        /// This method would create method parameters that hold in-out method parameters
        /// </summary>
        /// <returns></returns>
        public static IMethodList CreateMethodList(string name, string coreObjectId, string clientInterfaceId, IServiceFactory serviceProvider, object parent, Func<string, IInterfaceListHandler, bool> compareFunc)
        {
            // The compare function is handed on to the list, which uses it to match entries by
            // name against an interface list handler.
            return new MethodList(name, coreObjectId, compareFunc)
            {
                CoreObjectId = coreObjectId,
                CorrespondingConfigurationObjectId = clientInterfaceId,
                ServiceProvider = serviceProvider,
                Parent = parent
            };
        }

        #endregion
    }
}
