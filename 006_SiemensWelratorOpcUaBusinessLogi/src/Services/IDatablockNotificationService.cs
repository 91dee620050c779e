/*
 * Holds a configuration object id and accepts core objects added to it.
 */
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services
{
    interface IDatablockNotificationService
    {
        string ConfigurationObjectId { get; set; }
        void AddObject(ICoreObject coreObject);
    }
}
