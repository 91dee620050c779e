/*
 * Client configuration data handler that is also an IDataHandler and an IServiceProvider. It
 * exposes the interface's list handlers, properties, name and core object id, and backs up or
 * restores properties by stream. It reads and writes nodes and the XML interface, deletes nodes,
 * and builds a property container through a given ICommandHelper.
 */
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;

namespace Siemens.Welrator.OpcUa.BusinessLogic.DataHandler
{
  internal interface IClientConfigurationDataHandler : IDataHandler, IServiceProvider
  {
    #region Interface 

    # region Configuration object data

    IClientInterfaceListsHandler GetClientInterfaceListsHandler();
    IClientPropertiesDataHandler GetClientInterfaceProperties();
    void BackupClientInterfaceProperties(Stream saveTo);
    void RestoreClientInterfaceProperties(Stream restoreFrom);

    string GetConfigurationName();
    string GetConfigurationCoreObjectId();

    object NodeLibraryHandler { get; }

    Stream GetNodesStream(IInterfaceListHandler handler);
    bool GetNodes(IInterfaceListHandler handler);
    /// <summary>
    /// dataNode and oldName default to null, so callers may pass only the handler.
    /// </summary>
    void SetNodes(IInterfaceListHandler handler, IDataNode dataNode = null, string oldName = null);

    Stream GetXmlClientInterface();
    void SetXmlClientInterface(Stream stream);

    IPropertyContainer GetClientPropertiesPropertyContainer(ICommandHelper commandHelper);

    void DeleteNodes(IInterfaceListHandler handler);
    # endregion
    #endregion
  }
}
