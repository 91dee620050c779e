/*
 * Reads OPC UA client and server configuration from object-frame core objects. Each object is
 * looked up by id through the navigation service that DataAccessBase holds, and nothing is written
 * back. Client reads fill a ClientPropertiesDataHandler from three attribute sets, can write those
 * properties with the author and comments into a binary backup stream, collect node-list
 * aggregates from linked containers, and decode the "ClientInterfaceList" blob into ListDataNode
 * trees through the recursive ReadNode. Server reads return blob streams, the download flag, the
 * name, author, subtype and comment attributes, and the records decoded from the
 * "ServerInterfaceXmlExtensions" blob. Streams from GetStream are returned open, so disposing them
 * falls to the caller.
 */
using System;
using System.Collections.Generic;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Extensions;
using Siemens.Welrator.HwConfiguration.Basics.Basics;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.OpcUa.Model;
using System.IO;
using System.Text;
using Siemens.Welrator.OpcUa.Base.Types;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Adapter
{
    /// <summary>
    /// Pure read class to read values from objectframes.
    /// </summary>
    internal class ConfigurationDataReader : DataAccessBase, IClientConfigurationDataReader, IServerConfigurationDataReader
    {

        /// <summary>
        /// The base class keeps the navigation service as ObjectFrameNavigationService, and every
        /// lookup in this class goes through it.
        /// </summary>
        internal ConfigurationDataReader(IObjectFrameNavigationService objectFrameNavigationService) : base(objectFrameNavigationService)
        {
        }

        #region ClientConfigurationReader

        /// <summary>
        /// Fills a new handler in a fixed order: connection, then security, then locales. Each step
        /// copies values only when its attribute set exists, so a missing set leaves that group at
        /// the handler's defaults.
        /// </summary>
        IClientPropertiesDataHandler IClientConfigurationDataReader.ReadClientProperties(string coreObjectId)
        {
            ICoreObject coreObj = ObjectFrameNavigationService.LookupCoreObject(coreObjectId);
            IClientPropertiesDataHandler dataHandler = new ClientPropertiesDataHandler();
            ReadConnectionParameters(coreObj, dataHandler);
            ReadSecurityParameters(coreObj, dataHandler);
            ReadLocaleIDsParameter(coreObj, dataHandler);
            return dataHandler;
        }

        void IClientConfigurationDataReader.BackupClientProperties(string coreObjectId, Stream saveTo)
        {
            // The null-conditional lookup means an unknown id gives null attributes, and the
            // method then returns without writing anything to saveTo.
            ICoreAttributes coreAttributes = ObjectFrameNavigationService.LookupCoreObject(coreObjectId)?.GetAttributeSet(typeof(ICoreAttributes)) as ICoreAttributes;
            // The properties are read only when the core attributes were found.
            IClientPropertiesDataHandler dataHandler = coreAttributes == null ? null : ((IClientConfigurationDataReader)this).ReadClientProperties(coreObjectId);
            if (coreAttributes == null || dataHandler == null)
            {
                return;
            }
            // leaveOpen is true, so saveTo stays open after the writer is disposed. Strings are
            // written length-prefixed in UTF-8.
            using (BinaryWriter writer = new BinaryWriter(saveTo, Encoding.UTF8, true))
            {
                // These two fixed bytes come before the header, so a reader of the backup must
                // consume them first.
                writer.Write(new byte[] { 4, 0 });

                // Header (used from Object Frame)
                writer.Write(coreAttributes.Author);
                // The culture count is written before the name and text pairs so a reader knows
                // how many pairs follow. For two cultures this writes 2 and then four strings.
                writer.Write(coreAttributes.Comment.GetAllCultures().Length);
                foreach (var culture in coreAttributes.Comment.GetAllCultures())
                {
                    writer.Write(culture.Name);
                    writer.Write(coreAttributes.Comment[culture]);
                }

                // Client Properties
                writer.Write(dataHandler.ConnectionName);
                // The order of these writes is the backup format, so reordering them makes earlier
                // backups unreadable by a matching reader.
                writer.Write(dataHandler.ConnectionTimeout);
                writer.Write(dataHandler.MonitorTime);
                writer.Write(dataHandler.DNSServerAddress);
                writer.Write(dataHandler.ServerPort);
                writer.Write(dataHandler.ServerPath);

                // Security Properties
                writer.Write(dataHandler.ConnectionName);
                // Enum values are stored as their int values.
                writer.Write((int)dataHandler.SecurityMsgMode);
                writer.Write((int)dataHandler.SecurityPolicy);
                writer.Write(dataHandler.CheckServerCertificate);
                writer.Write((int)dataHandler.TransportProfile);
                writer.Write((int)dataHandler.UserIdentityTokenType);
                writer.Write(dataHandler.UserName);
                writer.Write(dataHandler.Password);
                writer.Write(dataHandler.CertificateId);

                // Locale Id Properties
                writer.Write(dataHandler.LocaleIds[0] ?? string.Empty);
                writer.Write(dataHandler.LocaleIds[1] ?? string.Empty);
                writer.Write(dataHandler.LocaleIds[2] ?? string.Empty);
                writer.Write(dataHandler.LocaleIds[3] ?? string.Empty);
                writer.Write(dataHandler.LocaleIds[4] ?? string.Empty);
            }
        }

        /// <summary>
        /// Walks two levels: node-list containers linked from the core object, then the aggregates
        /// linked from each container. Each aggregate is registered with its list type, id and
        /// name. An unknown id or a container without aggregates adds nothing, so the result can be
        /// an empty handler.
        /// </summary>
        IClientInterfaceListsHandler IClientConfigurationDataReader.ReadNodeLists(string coreObjectId)
        {
            var handler = new ClientInterfaceListHandler();
            ICoreObjectCollection nodeLists = ObjectFrameNavigationService.LookupCoreObject(coreObjectId)?.GetLinkedObjects(OpcUaClientConfigurationData.OpcUaNodeListContainers);
            if (nodeLists != null)
            {
                foreach (ICoreObject nodeListContainer in nodeLists)
                {
                    ICoreObjectCollection nodeListAggregates = nodeListContainer?.GetLinkedObjects(OpcUaListContainerData.OpcUaNodeListAggregation);
                    if (nodeListAggregates == null)
                    {
                        continue;
                    }
                    foreach (ICoreObject nodeListAggre in nodeListAggregates)
                    {
                        // The subtype string decides the list type. See GetNodeListType for the
                        // fallback.
                        var clientInterfaceListType = GetNodeListType(nodeListAggre.GetSubType());
                        ((IClientInterfaceListsHandler)handler).AddList(clientInterfaceListType, nodeListAggre.Id.ToString(), nodeListAggre.GetName());
                    }
                }
            }
            return handler;
        }

        /// <summary>
        /// Follows the associated-interface link to a second object and reads its
        /// "XmlClientInterface" XML blob. A null anywhere in the chain returns null.
        /// </summary>
        Stream IClientConfigurationDataReader.ReadXmlClientInterface(string coreObjectId)
        {
            ICoreObject coreObjExpando = ObjectFrameNavigationService.LookupCoreObject(coreObjectId);
            var expandoObj = coreObjExpando?.GetLinkedObject(OpcUaClientConfigurationData.OpcUaAssociatedInterface);

            return (((expandoObj?.GetAttributeSet(typeof(IOpcUaExpandoData), false)) as IGenericAttributeSet)?
                .GetAttribute("XmlClientInterface") as CoreXmlBlob)?.GetStream(BlobMode.Access_Read);
        }

        /// <summary>
        /// Returns the raw "ClientInterfaceList" blob for the list, undecoded. ReadNodes parses the
        /// same blob.
        /// </summary>
        Stream IClientConfigurationDataReader.ReadNodesStream(IInterfaceListHandler handler)
        {
            if (string.IsNullOrEmpty(handler?.CoreObjectId))
            {
                return null;
            }
            ICoreObject coreObjList = ObjectFrameNavigationService.LookupCoreObject(handler.CoreObjectId);
            if (coreObjList == null)
            {
                return null;
            }
            return (((coreObjList.GetAttributeSet(typeof(IOpcUaExpandoData), false)) as IGenericAttributeSet)?
                .GetAttribute("ClientInterfaceList") as CoreBlob)?.GetStream(BlobMode.Access_Read);
        }

        /// <summary>
        /// Decodes one node record, and for header version 2 its whole subtree, from the current
        /// reader position. A version above 2 returns null and leaves the rest of that record
        /// unread.
        /// </summary>
        private ListDataNode ReadNode(BinaryReader reader)
        {
            var ladaNode = new ListDataNode();

            ushort headerVersion = reader.ReadUInt16();
            if (headerVersion > 2)
            {
                return null;
            }

            ladaNode.NodeId = reader.ReadString();
            ladaNode.NodeType = reader.ReadString();
            ladaNode.Description = reader.ReadString();
            ladaNode.NodeName = reader.ReadString();
            // The access level is stored as a single byte and cast straight to the enum.
            ladaNode.NodeAccessLevel = (UaVariable.AccessLevelT)reader.ReadByte();
            ladaNode.ParentNodeId = reader.ReadString();
            // The component name is read only to move the reader past it.
            reader.ReadString(/*componentName*/);
            // Each bit sets one kind flag independently. For example, 0x202 sets IsVariable (0x2)
            // and IsArray (0x200) and clears all the others.
            int intFlags = reader.ReadInt32();
            ladaNode.IsFolder = (intFlags & 0x1) != 0;
            ladaNode.IsVariable = (intFlags & 0x2) != 0;
            ladaNode.IsObject = (intFlags & 0x4) != 0;
            ladaNode.IsProperty = (intFlags & 0x8) != 0;
            ladaNode.IsMethod = (intFlags & 0x10) != 0;
            ladaNode.IsArgument = (intFlags & 0x20) != 0;
            ladaNode.IsInputArgument = (intFlags & 0x40) != 0;
            ladaNode.IsOutputArgument = (intFlags & 0x80) != 0;
            ladaNode.IsStruct = (intFlags & 0x100) != 0;
            ladaNode.IsArray = (intFlags & 0x200) != 0;
            // Only version 2 records carry a child count followed by that many nested records,
            // each read by recursion. Versions 0 and 1 have no children.
            if (headerVersion == 2)
            {
                int childCount = reader.ReadInt32();
                for (int i = 0; i < childCount; ++i)
                {
                    ladaNode.AddNode(ReadNode(reader));
                }
            }
            return ladaNode;
        }

        /// <summary>
        /// Returns false when the handler has no id, already holds nodes, or names no existing
        /// object, so a filled handler is never loaded twice. A missing or empty blob still returns
        /// true with no nodes added.
        /// </summary>
        bool IClientConfigurationDataReader.ReadNodes(IInterfaceListHandler handler)
        {
            if (string.IsNullOrEmpty(handler?.CoreObjectId) || handler.HasElements())
            {
                return false;
            }
            ICoreObject coreObjList = ObjectFrameNavigationService.LookupCoreObject(handler.CoreObjectId);
            if (coreObjList == null)
            {
                return false;
            }
            CoreBlob blob = ((coreObjList.GetAttributeSet(typeof(IOpcUaExpandoData), false)) as IGenericAttributeSet)?.GetAttribute("ClientInterfaceList") as CoreBlob;
            if (blob != null && blob.Length > 0)
            {
                using (var stream = blob.GetStream(BlobMode.Access_Read))
                using (var reader = new BinaryReader(stream))
                {
                    // The blob must start with the string "NODELIST" and then header version 1.
                    // Otherwise false is returned before any node is added.
                    if (reader.ReadString() != "NODELIST")
                    {
                        return false;
                    }
                    if (reader.ReadUInt16() != 1 /*HeaderVersion*/)
                    {
                        return false;
                    }
                    // Three header strings are skipped to reach the node count.
                    reader.ReadString(/*daTypeName*/);
                    reader.ReadString(/*dllHandlerName*/);
                    reader.ReadString(/*structExportStyle*/);
                    // This is the number of top-level records. Children come inside their parents'
                    // records.
                    int count = reader.ReadInt32();
                    for (int i = 0; i < count; ++i)
                    {
                        handler.AddNode(ReadNode(reader));
                    }
                }
            }

            return true;
        }
        #endregion

        #region ServerConfigurationReader

        /// <summary>
        /// Both node-list reads return a new, empty ServerInterfaceListsHandler, whatever the
        /// lookup finds.
        /// </summary>
        IServerInterfaceListsHandler IServerConfigurationDataReader.ReadWelratorInterfaceNodeLists(string configurationObjectId)
        {
            var handler = new ServerInterfaceListsHandler();
            ObjectFrameNavigationService.LookupCoreObject(configurationObjectId);
            return handler;
        }
        IServerInterfaceListsHandler IServerConfigurationDataReader.ReadNodeLists(string coreObjectId)
        {
            var handler = new ServerInterfaceListsHandler();
            ObjectFrameNavigationService.LookupCoreObject(coreObjectId);
            return handler;
        }

        /// <summary>
        /// Returns the "ServerInterfaceFile" XML blob stream, or null when the object, the
        /// attribute set or the blob is missing.
        /// </summary>
        Stream IServerConfigurationDataReader.ReadXmlInterface(string coreObjectId)
        {
            ICoreObject coreObject = ObjectFrameNavigationService.LookupCoreObject(coreObjectId);

            return (((coreObject?.GetAttributeSet(typeof(IOpcUaExpandoData), false)) as IGenericAttributeSet)?
                .GetAttribute("ServerInterfaceFile") as CoreXmlBlob)?.GetStream(BlobMode.Access_Read);
        }

        /// <summary>
        /// Returns IncludeForDownload from the server configuration set. It is false when the
        /// object or the set is missing.
        /// </summary>
        bool IServerConfigurationDataReader.ReadRuntimeEnabledFlag(string coreObjectId)
        {
            ICoreObject coreObj = ObjectFrameNavigationService.LookupCoreObject(coreObjectId);
            return (((coreObj?.GetAttributeSet(typeof(IOpcUaServerConfigurationData), false)) as IOpcUaServerConfigurationData)?
                .IncludeForDownload) ?? false;
        }

        /// <summary>
        /// The id must resolve to an existing object, because the lookup result is dereferenced
        /// directly.
        /// </summary>
        string IServerConfigurationDataReader.Name(string coreObjectId)
        {
            var obj = ObjectFrameNavigationService.LookupCoreObject(coreObjectId);
            return obj.GetName();
        }

        /// <summary>
        /// Like Name, this needs an existing object with a core attribute set, since neither result
        /// is checked for null.
        /// </summary>
        string IServerConfigurationDataReader.Author(string coreObjectId)
        {
            var coreObj = ObjectFrameNavigationService.LookupCoreObject(coreObjectId);
            ICoreAttributes attrs = coreObj.GetAttributeSet(typeof(ICoreAttributes)) as ICoreAttributes;
            return attrs.Author;
        }

        string IServerConfigurationDataReader.Subtype(string coreObjectId)
        {
            var coreObj = ObjectFrameNavigationService.LookupCoreObject(coreObjectId);
            ICoreAttributes attrs = coreObj.GetAttributeSet(typeof(ICoreAttributes)) as ICoreAttributes;
            return attrs.Subtype;
        }

        /// <summary>
        /// Gives one (culture name, comment text) pair per culture in the comment, in the order
        /// GetAllCultures returns them, and the same precondition as Author.
        /// </summary>
        List<KeyValuePair<string, string>> IServerConfigurationDataReader.Comment(string coreObjectId)
        {
            var res = new List<KeyValuePair<string, string>>();
            var coreObj = ObjectFrameNavigationService.LookupCoreObject(coreObjectId);
            ICoreAttributes attrs = coreObj.GetAttributeSet(typeof(ICoreAttributes)) as ICoreAttributes;
            foreach (var culture in attrs.Comment.GetAllCultures())
            {
                res.Add(new KeyValuePair<string, string>(culture.Name, attrs.Comment[culture]));
            }
            return res;
        }

        /// <summary>
        /// Returns null when the id does not resolve.
        /// </summary>
        string IServerConfigurationDataReader.GetSubType(string coreObjectId)
        {
            ICoreObject coreObject = ObjectFrameNavigationService.LookupCoreObject(coreObjectId);
            return coreObject?.GetSubType();
        }

        /// <summary>
        /// Only version 1 reads the display node id, the extension id and the extension data. Any
        /// other version consumes just the version word and returns an empty ExtensionInformation.
        /// </summary>
        private IWelratorExtensionInformation ReadExtensionInformation(BinaryReader reader)
        {
            var extensionInformation = new ExtensionInformation();
            uint version = reader.ReadUInt32();
            if (version == 1)
            {
                extensionInformation.DisplayNodeId = reader.ReadString();
                extensionInformation.ExtensionId = reader.ReadInt32();
                extensionInformation.ExtensionData = reader.ReadString();
            }
            return extensionInformation;
        }

        /// <summary>
        /// A missing blob returns null. A blob whose format version is not 1 returns an empty list,
        /// so callers can tell "no data" from "nothing readable".
        /// </summary>
        List<IWelratorExtensionInformation> IServerConfigurationDataReader.ReadXmlExtensions(string coreObjectId)
        {
            ICoreObject coreObject = ObjectFrameNavigationService.LookupCoreObject(coreObjectId);
            CoreBlob blob = ((coreObject?.GetAttributeSet(typeof(IOpcUaExpandoData), false)) as IGenericAttributeSet)?
                .GetAttribute("ServerInterfaceXmlExtensions") as CoreBlob;
            if (blob == null)
            {
                return null;
            }
            List<IWelratorExtensionInformation> iXmlExtensionList = new List<IWelratorExtensionInformation>();

            using (var stream = blob.GetStream(BlobMode.Access_Read))
            using (var reader = new BinaryReader(stream))
            {
                // Layout: UInt32 version 1, UInt32 entry count, then one entry per count, each
                // starting with a UInt32 marker.
                if (reader.ReadUInt32() == 1)
                {
                    uint XmlExtensionListCount = reader.ReadUInt32();
                    for (int i = 0; i < XmlExtensionListCount; ++i)
                    {
                        // Only entries with this marker are decoded. For any other marker just the
                        // marker word is consumed, and the loop moves to the next count.
                        if ((reader.ReadUInt32()) == 0xAA000001u)
                        {
                            iXmlExtensionList.Add(ReadExtensionInformation(reader));
                        }
                    }
                }
            }

            return iXmlExtensionList;
        }

        #endregion

        #region misc

        /// <summary>
        /// Maps a list subtype to its type. Any unknown subtype, like the method-list subtype,
        /// gives Method. For example, "OpcUa.ClientWriteList" gives Write and "Foo" gives Method.
        /// </summary>
        private ClientInterfaceListTypes.Types GetNodeListType(string subType)
        {
            switch (subType)
            {
                case "OpcUa.ClientReadList":
                    return ClientInterfaceListTypes.Types.Read;
                case "OpcUa.ClientWriteList":
                    return ClientInterfaceListTypes.Types.Write;
                case "OpcUa.ClientMethodList":
                    return ClientInterfaceListTypes.Types.Method;
                default:
                    return ClientInterfaceListTypes.Types.Method;
            }
        }

        /// <summary>
        /// Returns false without touching the handler when the connection attribute set is missing.
        /// </summary>
        private bool ReadConnectionParameters(ICoreObject coreObj,
                                                     IClientPropertiesDataHandler clientPropertiesDataHandler)
        {
            IOpcUaClientConnectionData connectionData = (coreObj.GetAttributeSet(typeof(IOpcUaClientConnectionData))) as IOpcUaClientConnectionData;
            if (connectionData != null)
            {
                clientPropertiesDataHandler.ConnectionName = connectionData.ConnectionName;
                clientPropertiesDataHandler.ConnectionTimeout = connectionData.ConnectionTimeout;
                clientPropertiesDataHandler.MonitorTime = connectionData.MonitorTime;
                clientPropertiesDataHandler.DNSServerAddress = connectionData.DNSServerAddress;
                clientPropertiesDataHandler.ServerPort = connectionData.ServerPort;
                clientPropertiesDataHandler.ServerPath = connectionData.ServerPath;
                // The check runs after the copy, so a stored null or empty name is replaced by the
                // localized default.
                if (string.IsNullOrEmpty(clientPropertiesDataHandler.ConnectionName))
                {
                    clientPropertiesDataHandler.ConnectionName = Resources.BusinessLogic.UaConnectionNameDefault;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns false without touching the handler when the security attribute set is missing.
        /// </summary>
        private bool ReadSecurityParameters(ICoreObject coreObj,
                                                   IClientPropertiesDataHandler clientPropertiesDataHandler)
        {
            IOpcUaClientSecurityData securityData = (coreObj.GetAttributeSet(typeof(IOpcUaClientSecurityData))) as IOpcUaClientSecurityData;
            if (securityData != null)
            {
                clientPropertiesDataHandler.SecurityMsgMode = securityData.SecurityMsgMode;
                clientPropertiesDataHandler.SecurityPolicy = securityData.SecurityPolicy;
                clientPropertiesDataHandler.CheckServerCertificate = securityData.CheckServerCertificate;
                clientPropertiesDataHandler.TransportProfile = securityData.TransportProfile;
                clientPropertiesDataHandler.UserIdentityTokenType = securityData.UserIdentityTokenType;
                clientPropertiesDataHandler.UserName = securityData.UserName;
                clientPropertiesDataHandler.Password = securityData.Password;
                clientPropertiesDataHandler.CertificateId = securityData.CertificateID;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Creates five locale slots when the handler has none. Slot 0 falls back to the project's
        /// editing culture when it is empty. Slots 1 to 4 are set only when non-empty and otherwise
        /// keep their old values, which are null in a new array.
        /// </summary>
        private bool ReadLocaleIDsParameter(ICoreObject coreObj,
                                                   IClientPropertiesDataHandler clientPropertiesDataHandler)
        {
            IOpcUaClientLanguagesData opcUaClientLanguagesData = (coreObj.GetAttributeSet(typeof(IOpcUaClientLanguagesData))) as IOpcUaClientLanguagesData;
            if (opcUaClientLanguagesData != null)
            {
                if (clientPropertiesDataHandler.LocaleIds == null)
                {
                    clientPropertiesDataHandler.LocaleIds = new string[5];
                }

                if (!string.IsNullOrEmpty(opcUaClientLanguagesData.LocaleID0))
                {
                    // new string(...ToCharArray()) stores a separate string instance with the same
                    // content.
                    clientPropertiesDataHandler.LocaleIds[0] = new string(opcUaClientLanguagesData.LocaleID0.ToCharArray());
                }
                else
                {
                    // No language stored: use the editing culture language of the project.
                    clientPropertiesDataHandler.LocaleIds[0] = GetEditingCultureLocaleId(coreObj);
                }

                if (!string.IsNullOrEmpty(opcUaClientLanguagesData.LocaleID1))
                {
                    clientPropertiesDataHandler.LocaleIds[1] = new string(opcUaClientLanguagesData.LocaleID1.ToCharArray());
                }
                if (!string.IsNullOrEmpty(opcUaClientLanguagesData.LocaleID2))
                {
                    clientPropertiesDataHandler.LocaleIds[2] = new string(opcUaClientLanguagesData.LocaleID2.ToCharArray());
                }
                if (!string.IsNullOrEmpty(opcUaClientLanguagesData.LocaleID3))
                {
                    clientPropertiesDataHandler.LocaleIds[3] = new string(opcUaClientLanguagesData.LocaleID3.ToCharArray());
                }
                if (!string.IsNullOrEmpty(opcUaClientLanguagesData.LocaleID4))
                {
                    clientPropertiesDataHandler.LocaleIds[4] = new string(opcUaClientLanguagesData.LocaleID4.ToCharArray());
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reaches the project through the basics facade, the config object of the core object's
        /// target and the first "LinkNavigator"/"GetProjectStatic" link. It then asks the project
        /// for its culture manager and returns the editing culture's IETF tag. A missing link at
        /// any step returns an empty string.
        /// </summary>
        private string GetEditingCultureLocaleId(ICoreObject coreObj)
        {
            var configObjectService = coreObj?.GetCommonService<IEvvazaBasicsFacade>();
            var configObject = configObjectService?.GetConfigObject(coreObj.GetTarget());
            var linkedObjects = configObject?.ConfigObject.LinkAccess.GetObjects(@"LinkNavigator", "GetProjectStatic");

            IConfigBase configObj = null;
            if (linkedObjects != null && linkedObjects.Count > 0)
            {
                configObj = linkedObjects[0];
            }

            var cultureManager = (configObj as IServiceProvider)?.GetService(typeof(ICultureManager)) as ICultureManager;
            return cultureManager?.EditingCulture?.IetfLanguageTag ?? string.Empty;
        }
        #endregion
    }
}
