/*
 * Gives access to the configuration object named by an id, either as its core object or as that
 * object's IBrowsable service. Nothing is cached: each call to either interface member fetches the
 * navigation service from the factory again and looks the id up anew, so the result follows the
 * current state of the object frame. A null factory, a missing navigation service or a failed
 * lookup all yield null.
 */
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services.NodeServices
{
    /// <summary>
    ///     Implementation of the IConfigurationObject interface.
    /// </summary>
    internal class ConfigurationObject : IConfigurationObject
    {
        #region members

        /// <summary>
        ///     holds the configuration object id
        /// </summary>
        private readonly string m_ConfigurationObjectId;

        /// <summary>
        ///     holds the service provider
        /// </summary>
        private readonly IServiceFactory m_ServiceProvider;

        #endregion

        #region construction and initialization

        /// <summary>
        ///     constructor
        /// </summary>
        /// <param name="configuraionObjectId">id of the configuration object</param>
        /// <param name="serviceProvider">reference to the service provider</param>
        public ConfigurationObject(string configuraionObjectId,
            IServiceFactory serviceProvider)
        {
            this.m_ConfigurationObjectId = configuraionObjectId;
            this.m_ServiceProvider = serviceProvider;
        }

        #endregion

        #region implementation of IConfigurationObject

        /// <summary>
        /// Explicit implementation, reachable only through IConfigurationObject; it delegates to
        /// the private helper that first resolves the core object.
        /// </summary>
        IBrowsable IConfigurationObject.ConfigurationObjectAsBrowsable()
        {
            return GetBrowsableFromConfigurationObject();
        }

        ICoreObject IConfigurationObject.ConfigurationObject()
        {
            return GetConfigCoreObjectImpl();
        }

        #endregion

        #region private implementation

        private IBrowsable GetBrowsableFromConfigurationObject()
        {
            var configCoreObject = GetConfigCoreObjectImpl();
            // Returns null here instead of calling GetService on a missing object.
            if (configCoreObject == null)
                return null;

            // The browsable view is a service of the core object, so this result depends on the
            // core object providing IBrowsable.
            return configCoreObject.GetService<IBrowsable>();
        }

        private ICoreObject GetConfigCoreObjectImpl()
        {
            // The null-conditional covers a null factory passed to the constructor.
            var navigationService = m_ServiceProvider?.GetService<IObjectFrameNavigationService>();
            if (navigationService == null)
                return null;

            return navigationService.LookupCoreObject(m_ConfigurationObjectId);
        }

        #endregion
    }
}
