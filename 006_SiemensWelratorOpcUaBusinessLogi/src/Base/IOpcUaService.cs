using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Notifications;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Base
{
  /// <summary>
  /// main service interface for all integration into UA model and access to UaConfigurationObjectAdapter
  /// </summary>
  public interface IOpcUaService
  {
    #region Properties

    /// <summary>
    /// service object handler (for control from global level)
    /// </summary>
    IServiceFactory ServiceFactory { get; }

    #endregion Properties

    /// <summary>
    /// conect subscriber to configuration object notification handler
    /// </summary>
    /// <param name="subscriber">the subscriber</param>
    /// <param name="configurationCoreObjectId">the CoreObjectID for the configuration object</param>
    /// <returns>the requested data handler</returns>
    IDataHandler Subscribe(ISubscriber subscriber, string configurationCoreObjectId);

    /// <summary>
    /// Get the DataHandler without creating anything
    /// </summary>
    /// <param name="configurationCoreObjectId">the CoreObjectID for the configuration object</param>
    /// <returns>the datahandler or null</returns>
    IDataHandler FindDataHandler(string configurationCoreObjectId);

    /// <summary>
    /// adapter to get the client or server data handler
    /// </summary>
    /// <param name="configurationCoreObjectId">object id of the configuration node object</param>
    /// <returns>the requested handler or <code>null</code>, if the configuration object is not found</returns>
    IDataHandler GetDataHandler(string configurationCoreObjectId);

    /// <summary>
    /// disconnect subscriber from configuration object notification handler
    /// </summary>
    /// <param name="subscriber">the subscriber</param>
    /// <param name="configurationCoreObjectId">the CoreObjectID for the configuration object</param>
    void Unsubscribe(ISubscriber subscriber, string configurationCoreObjectId);
  }
}
