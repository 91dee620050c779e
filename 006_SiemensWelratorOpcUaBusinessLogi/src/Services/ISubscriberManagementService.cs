using System.Collections.Concurrent;
using System.Collections.Generic;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.Notifications;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services
{
    /// <summary>
    /// Provides service to manage subscribers. Subscribers register to changes in the datacoreobject.
    /// </summary>
    internal interface ISubscriberManagementService
    {
        /// <summary>
        /// This method returns a list of subscribers containing the requested coreObjectId
        /// </summary>
        IList<ISubscriber> GetResponsibleSubscribers(string coreObjectId);
        
        /// <summary>
        /// This method returns a unique and non-empty list of subscribers containing all the provided coreObjectIds
        /// </summary>
        IList<ISubscriber> GetResponsibleSubscribers(List<string> coreObjectIds);

        /// <summary>
        /// This method returns a unique and non-empty list of subscribers responsible for the provided notification
        /// </summary>
        IList<ISubscriber> GetResponsibleSubscribers(IOpcUaNotification notification);

        /// <summary>
        /// Provides all subscribers in the actual moment they are inquired.
        /// </summary>
        ConcurrentDictionary<string, List<ISubscriber>> GetAll();
    }
}
