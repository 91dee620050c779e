/*
 * Reads a server interface's stored data by core object id. It returns the XML interface stream,
 * the runtime enabled flag, name, author, subtype and comment texts, and node lists. It also
 * returns the XML extensions and the node lists of the welrator interface.
 */
using System;
using System.Collections.Generic;
using Siemens.Welrator.OpcUa.Base.Types;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using System.IO;
using System.Collections.Generic;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Adapter
{
  internal interface IServerConfigurationDataReader
  {
    Stream ReadXmlInterface(string coreObjectId);
    bool ReadRuntimeEnabledFlag(string coreObjectId);
    string Name(string coreObjectId);
    string Author(string coreObjectId);
    String Subtype(string coreObjectId);
    /// <summary>
    /// The comment comes back as key/value string pairs. This is the same shape that the writer's
    /// Comment accepts as localeTexts.
    /// </summary>
    List<KeyValuePair<string, string>> Comment(string coreObjectId);

    IServerInterfaceListsHandler ReadNodeLists(string coreObjectId);
    List<IWelratorExtensionInformation> ReadXmlExtensions(string coreObjectId);
    IServerInterfaceListsHandler ReadWelratorInterfaceNodeLists(string configurationObjectId);

    string GetSubType(string coreObjectId);
  }
}
