/*
 * Creates core objects for client interface lists under a configuration object id: one call
 * selects the list kind from ClientInterfaceListTypes, and others create method, read, write or
 * Simatic lists directly. It also finds a core object by id.
 */
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services
{
    interface ICoreObjectCreatorService
    {
        ICoreObject CreateCorrespondingCoreList(string commandId, string configurationObject, ClientInterfaceListTypes.Types type);

        ICoreObject FindCoreObject(string id);

        ICoreObject CreateCoreMethodList(string configurationObject);

        ICoreObject CreateCoreReadList(string configurationObject);

        ICoreObject CreateCoreWriteList(string configurationObject);
        ICoreObject CreateCoreSimaticNodeList(string configurationObject);
        ICoreObject CreateCoreSimaticElementNodeList(string configurationObject);
    }

}
