/*
 * Creates and destroys OPC UA configuration core objects under a given core object. These are
 * client and server configuration data, client read, write and method lists, and welrator list
 * nodes. It also reports interface count limits and resets list containers for a client folder and
 * interface.
 */
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.OpcUa.BusinessLogic
{
  public interface ICoreObjectFactory
  {
    ICoreObject CreateOpcUaClientConfigurationData(ICoreObject coreObject, string name);

    /// <summary>
    /// subtype, comment, author and version all default to null, so only the parent and name are
    /// required.
    /// </summary>
    ICoreObject CreateOpcUaServerConfigurationData(ICoreObject coreObject, string name, string subtype = null, string comment = null, string author = null, string version = null);

    ICoreObject CreateOpcUaClientReadListData(ICoreObject coreObject, string name);

    ICoreObject CreateOpcUaClientWriteListData(ICoreObject coreObject, string name);

    ICoreObject CreateOpcUaClientMethodListData(ICoreObject coreObject, string name);
    void DestroyOpcUaClientListData(ICoreObject coreObject);

    /// <summary>
    /// The server limit depends on a core object with a controller target and a subtype, while the
    /// client limit takes no argument.
    /// </summary>
    int GetMaxNumberOfServerInterfaces(ICoreObject coreObjectWithControllerTarget, string subtype);
    int GetMaxNumberOfClientInterfaces();

    ICoreObject CreateOpcUaWelratorListNode(ICoreObject coreObject, string name);
    ICoreObject CreateOpcUaWelratorElementListNode(ICoreObject coreObject, string name);

    void ResetListsContainers(ICoreObject clientFolder, ICoreObject clientInterface);
  }
}
