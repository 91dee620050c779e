/*
 * Write counterpart of the server reader. Every member takes the target core object id first and
 * returns a bool result.
 */
using Siemens.Welrator.OpcUa.Base.Types;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using System.Collections.Generic;
using System.IO;
using System.Collections.Generic;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Adapter
{
  internal interface IServerConfigurationDataWriter
  {
    /// <summary>
    /// Of the two overloads, one takes an interface list handler and the other an already built
    /// stream.
    /// </summary>
    bool WriteXmlInterface(string coreObjectId, IInterfaceListHandler handler);
    bool WriteXmlInterface(string coreObjectId, Stream stream);
    bool WriteRuntimeEnabledFlag(string coreObjectId, bool bEnabled);
    bool Author(string coreObjectId, string author);
    bool Subtype(string coreObjectId, string subtype);
    bool Comment(string coreObjectId, List<KeyValuePair<string, string>> localeTexts);

    bool WriteXmlExtensions(string coreObjectId, IReadOnlyList<IWelratorExtensionInformation> extensionList);
  }
}
