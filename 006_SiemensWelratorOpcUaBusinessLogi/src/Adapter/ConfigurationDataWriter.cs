/*
 * Stores OPC UA client and server configuration on core objects found through the navigation
 * service, either by copying values into typed attribute sets or by packing streams, node trees
 * and extension lists into blobs kept under named generic attributes. Client properties come from
 * a data handler, or from a versioned binary stream decoded into a new handler. Either way they
 * reach three helpers that fill the connection, security and locale attribute sets. Node trees are
 * written depth-first into a "NODELIST" blob, and extensions into a counted blob of fixed-layout
 * records. After most writes the changed object is passed to the multi-user helper for
 * automarking; the Author, Subtype, Comment and runtime-flag setters do not do this.
 */
namespace Siemens.Welrator.OpcUa.BusinessLogic.Adapter
{
    using Automation.ObjectFrame;
    using Model;
    using Nodes;
    using Services;
    using Siemens.Welrator.OpcUa.Base.Types;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Text;
    using DataHandler;

    /// <summary>
    /// Both writer interfaces are implemented explicitly, so these members can only be called
    /// through an interface reference; every lookup goes through the navigation service held by
    /// DataAccessBase.
    /// </summary>
    internal class ConfigurationDataWriter : DataAccessBase, IClientConfigurationDataWriter, IServerConfigurationDataWriter

    {
        /// <summary>
        /// Receives each core object this class has changed, for automarking; it is taken from the
        /// constructor as given and never null-checked.
        /// </summary>
        private readonly MultiUserHelper m_MultiUserHelper;
        internal ConfigurationDataWriter(IObjectFrameNavigationService objectFrameNavigationService, MultiUserHelper multiUserHelper) : base(objectFrameNavigationService)
        {
            m_MultiUserHelper = multiUserHelper;
        }
  
        void IClientConfigurationDataWriter.WriteClientProperties(string coreObjectId, IClientPropertiesDataHandler clientPropertiesDataHandler)
        {
            // The id must resolve to an object, because the three helpers below call
            // GetAttributeSet on it without a null check.
            var coreObj = ObjectFrameNavigationService.LookupCoreObject(coreObjectId);
            // Each helper returns false and writes nothing when the object lacks its attribute
            // set; those results are ignored here, so a partial write is not reported.
            WriteConnectionParameter(coreObj, clientPropertiesDataHandler);
            WriteSecurityParameter(coreObj, clientPropertiesDataHandler);
            WriteLocaleIDsParameter(coreObj, clientPropertiesDataHandler);
            m_MultiUserHelper.AddObjectForAutomark(coreObj);
        }
        /// <summary>
        /// Restore from stream
        /// </summary>


        void IClientConfigurationDataWriter.RestoreClientProperties(string coreObjectId, Stream restoreFrom)
        {
            // An unknown id gives null attributes and an early return, before anything is read
            // from the stream.
            var coreObj = ObjectFrameNavigationService.LookupCoreObject(coreObjectId);
            var attributes = coreObj?.GetAttributeSet(typeof(ICoreAttributes)) as ICoreAttributes;
            // Buffers the decoded connection, security and locale values so they are written to
            // the object only after the whole stream has been read; fields that older versions
            // lack keep whatever this new handler holds.
            IClientPropertiesDataHandler  myDict = new ClientPropertiesDataHandler();
            if (attributes == null)
                return;
            // leaveOpen is true so disposing the reader does not close the caller's stream;
            // strings are read as length-prefixed UTF-8.
            using (BinaryReader reader = new BinaryReader(restoreFrom, Encoding.UTF8, true))
            {
             

                // Version

                var version = reader.ReadBytes(2);
                // The two version bytes are accepted when the first is at most 4 and the second is
                // 0: {3,0} is read, while {5,0} or {3,1} returns with nothing changed.
                if (version[0] > (byte)4 || version[1] != 0)
                    return;

                // Author and Comment are applied to the object directly as they are read, unlike
                // the values buffered in myDict.
                attributes.Author = reader.ReadString();

                // The count is followed by that many culture-name/text pairs, so a count of 2
                // consumes four strings.
                int nmbOfComments = reader.ReadInt32();
                // Starts from the existing comment, so cultures absent from the stream keep their
                // current text.
                CoreTextAttribute localizedText = attributes.Comment;
                for (int i = 0; i < nmbOfComments; i++)
                {
                    var cultureInfoName = reader.ReadString();
                    var value = reader.ReadString();
                    try
                    {
                        var cultureInfo = CultureInfo.GetCultureInfo(cultureInfoName);
                        localizedText[cultureInfo] = value;
                    }
                    catch (CultureNotFoundException)
                    {
                        // If a culture or locale does not exist on the current machine,
                        // simply ignore it and go on with the others
                    }
                }
                // Assigning back hands the modified text to the attribute set.
                attributes.Comment = localizedText;
                
                // ConnectionHandling
                myDict.ConnectionName = reader.ReadString();
                myDict.ConnectionTimeout = reader.ReadInt32();
                myDict.MonitorTime = reader.ReadInt32();
                myDict.DNSServerAddress = reader.ReadString();
                myDict.ServerPort = reader.ReadInt32();
                // ServerPath is present only from version 3; a version-2 stream moves straight on
                // to the security block.
                if (version[0] >= 3)
                {
                    myDict.ServerPath = reader.ReadString();
                }

                // Security
                myDict.ConnectionName = reader.ReadString();
                // Enums are stored as Int32 and cast back without a range check.
                myDict.SecurityMsgMode = (UASecurityMsgMode)reader.ReadInt32();
                myDict.SecurityPolicy = (UASecurityPolicy)reader.ReadInt32();
                myDict.CheckServerCertificate = reader.ReadBoolean();
                myDict.TransportProfile = (UATransportProfile)reader.ReadInt32();
                myDict.UserIdentityTokenType = (UAUserIdentyTokenType)reader.ReadInt32();
                myDict.UserName = reader.ReadString();
                myDict.Password = reader.ReadString();
                myDict.CertificateId = reader.ReadInt64();

                // Locales
                if (version[0] >= 2)
                {
                    // The handler's LocaleIds may be null, so five slots are allocated to match
                    // the five strings read.
                    if (myDict.LocaleIds == null)
                        myDict.LocaleIds = new string[5];
                    myDict.LocaleIds[0] = reader.ReadString();
                    myDict.LocaleIds[1] = reader.ReadString();
                    myDict.LocaleIds[2] = reader.ReadString();
                    myDict.LocaleIds[3] = reader.ReadString();
                    myDict.LocaleIds[4] = reader.ReadString();
                }
            }
            // Runs after the reader is disposed and uses the same three helpers and automark step
            // as WriteClientProperties.
            WriteConnectionParameter(coreObj, myDict);
            WriteSecurityParameter(coreObj, myDict);
            WriteLocaleIDsParameter(coreObj, myDict);
            m_MultiUserHelper.AddObjectForAutomark(coreObj);
        }


        /// <summary>
        /// Returns false for an empty id, a null stream or an unknown object. Otherwise it stores
        /// the stream's contents as a blob under "ClientInterfaceList" and returns true. It does so
        /// even when the object has no generic attribute set; the blob is then not stored, but the
        /// object is still automarked.
        /// </summary>
        bool IClientConfigurationDataWriter.WriteNodesStream(string coreObjectId, Stream stream)
        {
            if (string.IsNullOrEmpty(coreObjectId) || stream == null)
                return false;

            var coreObj = ObjectFrameNavigationService.LookupCoreObject(coreObjectId);
            if (coreObj == null)
                return false;

            var attributes = coreObj.GetAttributeSet(typeof(IOpcUaExpandoData), false) as IGenericAttributeSet;

            var cf = new CoreBlob();
            cf.WriteFromStream(stream);
            if (attributes != null)
            {
                attributes.SetAttribute("ClientInterfaceList", cf);
            }
            this.m_MultiUserHelper.AddObjectForAutomark(coreObj);
            return true;

        }

        /// <summary>
        /// Writes one node record and then, recursively, all of its children, so the records form a
        /// depth-first sequence: a parent is always followed by its whole subtree before its next
        /// sibling.
        /// </summary>
        private bool WriteNode(BinaryWriter writer, ListDataNode node)
        {

            // Version
            writer.Write((UInt16)2);
            
            // First write the mandatory properties
            writer.Write(node.NodeId);
            writer.Write(node.NodeType);
            writer.Write(node.Description);
            writer.Write(node.NodeName);
            // The access level is narrowed to one byte in the record.
            writer.Write((byte)node.NodeAccessLevel );
            writer.Write(node.ParentNodeId);
            
            // Following properties allow compliance with previous format
            writer.Write("PathInfo");
            
            // Write the bitfield
            Int32 bitfield =
                (node.IsFolder ? (1 << 0) : 0) |
                (node.IsVariable ? (1 << 1) : 0) |
                (node.IsObject ? (1 << 2) : 0) |
                (node.IsProperty ? (1 << 3) : 0) |
                (node.IsMethod ? (1 << 4) : 0) |
                (node.IsArgument ? (1 << 5) : 0) |
                (node.IsInputArgument ? (1 << 6) : 0) |
                (node.IsOutputArgument ? (1 << 7) : 0) |
                (node.IsStruct ? (1 << 8) : 0) |
                (node.IsArray ? (1 << 9) : 0);
            writer.Write(bitfield);
            // The node's NumberOfElements() value is written as it stands.
            writer.Write(node.NumberOfElements());
            foreach (ListDataNode childNode in node.Children)
            {
                // Recursion depth equals the tree depth, so a very deep tree deepens the call
                // stack accordingly.
                WriteNode(writer, childNode);
            }
            return true;
        }

        void IClientConfigurationDataWriter.WriteNodes(IInterfaceListHandler handler)
        {
            // A null handler or empty id writes nothing.
            if (string.IsNullOrEmpty(handler?.CoreObjectId))
                return;

            var coreObj = ObjectFrameNavigationService.LookupCoreObject(handler.CoreObjectId);
            // Without a generic attribute set nothing is written and the object is not automarked.
            if ((coreObj?.GetAttributeSet(typeof(IOpcUaExpandoData), false) is IGenericAttributeSet attributes))
            {
                var cf = new CoreBlob();
                // The nested usings close the writer and then the stream before the blob is stored
                // below.
                using (Stream stream = cf.GetStream(BlobMode.WriteBinary))
                {
                    using (var writer = new BinaryWriter(stream))
                    {
                        // Signature
                        writer.Write("NODELIST");

                        // Version
                        writer.Write((UInt16)1);

                        // Reference to parent object
                        writer.Write(coreObj.Guid.ToString());

                        // Client Id
                        writer.Write(handler.Id);

                        // Client Name
                        writer.Write(handler.Name);
                        writer.Write(handler.NumberOfElements());

                        foreach (var node in handler.GetListNodes())
                        {
                            // Each node returned by the handler must be a ListDataNode, or the
                            // cast throws InvalidCastException.
                            WriteNode(writer, (ListDataNode) node);
                        }
                    }
                }
                // Uses the same attribute key as WriteNodesStream, so whichever of the two wrote
                // last determines the stored list.
                attributes.SetAttribute("ClientInterfaceList", cf);
                this.m_MultiUserHelper.AddObjectForAutomark(coreObj);
            }
        }
        void IClientConfigurationDataWriter.WriteXmlClientInterface(string coreObjectId, Stream stream)
        {

            var coreObj = ObjectFrameNavigationService.LookupCoreObject(coreObjectId);

            // The XML is stored on the object linked as the associated interface, not on the
            // looked-up object itself, but the looked-up object is the one automarked.
            var linkedObj = coreObj?.GetLinkedObject(OpcUaClientConfigurationData.OpcUaAssociatedInterface);
            
            if (!(linkedObj?.GetAttributeSet(typeof(IOpcUaExpandoData), false) is IGenericAttributeSet attributes))
            {
                return;
            }

            // A null stream leaves the attribute unchanged.
            if (stream != null )
            {
                var cf = new CoreXmlBlob();
                using (var dest = cf.GetStream(BlobMode.WriteBinary))
                {
                    // CopyTo copies from the stream's current position to its end, so the caller
                    // must position the stream first.
                    stream.CopyTo(dest);
                }
                attributes.SetAttribute("XmlClientInterface", cf);
                m_MultiUserHelper.AddObjectForAutomark(coreObj);
            }
        }

        /// <summary>
        /// Returns false when the object or its generic attribute set is missing or the handler is
        /// null; returns true once a blob has been stored under "ServerInterfaceFile".
        /// </summary>
        bool IServerConfigurationDataWriter.WriteXmlInterface(string coreObjectId, IInterfaceListHandler handler)
        {
            bool result = false;
            var coreObj = ObjectFrameNavigationService.LookupCoreObject(coreObjectId);
            if (!(coreObj?.GetAttributeSet(typeof(IOpcUaExpandoData), false) is IGenericAttributeSet attributes))
            {
                return result;
            }

            if (handler != null)
            {
                var cf = new CoreXmlBlob();
                using (cf.GetStream(BlobMode.WriteBinary))
                {
                }
                attributes.SetAttribute("ServerInterfaceFile", cf);
                result = true;
                m_MultiUserHelper.AddObjectForAutomark(coreObj);
            }
            return result;
        }

        /// <summary>
        /// Writes the same "ServerInterfaceFile" key as the handler overload, so the later call
        /// replaces the earlier one's blob.
        /// </summary>
        bool IServerConfigurationDataWriter.WriteXmlInterface(string coreObjectId, Stream stream)
        {
            bool result = false;
            var coreObj = ObjectFrameNavigationService.LookupCoreObject(coreObjectId);
            if (!(coreObj?.GetAttributeSet(typeof(IOpcUaExpandoData), false) is IGenericAttributeSet attributes))
            {
                return result;
            }

            if (stream != null)
            {
                var cf = new CoreXmlBlob();
                using (var dest = cf.GetStream(BlobMode.WriteBinary))
                {
                     stream.CopyTo(dest);
                }
                attributes.SetAttribute("ServerInterfaceFile", cf);
                result = true;
                m_MultiUserHelper.AddObjectForAutomark(coreObj);
            }
            return result;
        }

        /// <summary>
        /// Returns true even when the object or its server configuration set is missing; the flag
        /// is set only when both exist.
        /// </summary>
        bool IServerConfigurationDataWriter.WriteRuntimeEnabledFlag(string coreObjectId, bool bEnabled)
        {
            var attributes = (ObjectFrameNavigationService.LookupCoreObject(coreObjectId)?.GetAttributeSet(typeof(IOpcUaServerConfigurationData), false) as IOpcUaServerConfigurationData);
            if (attributes != null)
            {
                attributes.IncludeForDownload = bEnabled;
            }
            return true;
        }


        /// <summary>
        /// The lookup result is dereferenced without a null check, so the id must resolve; the
        /// result is true whether or not a core attribute set was found.
        /// </summary>
        bool IServerConfigurationDataWriter.Author(string coreObjectId, string author)
        {
            if (((ObjectFrameNavigationService.LookupCoreObject(coreObjectId).GetAttributeSet(typeof(ICoreAttributes))) is ICoreAttributes attributes))
            {
                attributes.Author = author;
            }
            return true;
        }

        /// <summary>
        /// Same rules as Author: the id must resolve, and true is returned whether or not the
        /// subtype was set.
        /// </summary>
        bool IServerConfigurationDataWriter.Subtype(string coreObjectId, string subtype)
        {
            if (((ObjectFrameNavigationService.LookupCoreObject(coreObjectId).GetAttributeSet(typeof(ICoreAttributes))) is ICoreAttributes attributes))
            {
                attributes.Subtype = subtype;
            }
            return true;
        }

        /// <summary>
        /// Merges the texts into the existing comment by culture name, such as "en-US". Cultures
        /// not in the list keep their text, and for a duplicate name the later entry wins. A null
        /// list changes nothing and still returns true.
        /// </summary>
        bool IServerConfigurationDataWriter.Comment(string coreObjectId, List<KeyValuePair<string, string>> localeTexts)
        {
            var obj = ObjectFrameNavigationService.LookupCoreObject(coreObjectId);
            if (((obj.GetAttributeSet(typeof(ICoreAttributes))) is ICoreAttributes attributes) && localeTexts != null)
            {
                // CNBDM00180844, CNBDM00182978 Multiuser properties in XLM and in Client of FB are different
                // Write Comments from StringDict localeTexts, into Attribute Comment
                CoreTextAttribute oldLocalizedText = attributes.Comment;
                foreach (KeyValuePair<string, string> entry in localeTexts)
                {
                    try
                    {
                        var cultureInfo = CultureInfo.GetCultureInfo(entry.Key);
                        oldLocalizedText[cultureInfo] = entry.Value;
                    }
                    catch (CultureNotFoundException)
                    {
                        // If a culture or locale does not exist on the current machine,
                        // simply ignore it and go on with the others
                    }
                }
                attributes.Comment = oldLocalizedText;
            }
            return true;
        }
        /// <summary>
        /// Extensions Writing
        /// </summary>

        private void WriteExtension(BinaryWriter writer, IWelratorExtensionInformation info)
        {
            // magic header
            writer.Write((UInt32)0xAA000001);
            // version
            writer.Write((UInt32)1);
            // Each record starts with a fixed marker and record version 1, written just above,
            // then the display node id, extension id and extension data, in that order.
            writer.Write(info.DisplayNodeId);
            writer.Write(info.ExtensionId);
            writer.Write(info.ExtensionData);
        }

        /// <summary>
        /// Returns false for an empty id, a null list or a missing object or generic attribute set;
        /// otherwise it stores the packed list and returns true.
        /// </summary>
        bool IServerConfigurationDataWriter.WriteXmlExtensions(string coreObjectId, IReadOnlyList<IWelratorExtensionInformation> extensionList)
        {
            if (string.IsNullOrEmpty(coreObjectId))
                return false;

            if(extensionList == null)
                return false;

            ICoreObject coreObj = ObjectFrameNavigationService.LookupCoreObject(coreObjectId);

            if (!(coreObj?.GetAttributeSet(typeof(IOpcUaExpandoData), false) is IGenericAttributeSet attributes))
            {
                return false;
            }

            // Pack the list into a binary form and add it as a blob to the as Xml
            var blob = new CoreBlob();    // more than one extension!  Do not use CoreXmlBlob!

            // An empty list still produces a blob holding only the version and a count of 0.
            using (Stream stream = blob.GetStream(BlobMode.WriteBinary))
            {
                using (var writer = new BinaryWriter(stream))
                {
                    // Version
                    writer.Write((UInt32)1);
                    // The list count is written as a UInt32 so a reader knows how many records
                    // follow.
                    writer.Write((UInt32)extensionList.Count);
                    foreach (var extenstionInfo in extensionList)
                    {
                        WriteExtension(writer, extenstionInfo);
                    }
                }
            }
            // The new blob replaces any extension blob previously stored under this key.
            attributes.SetAttribute("ServerInterfaceXmlExtensions", blob);
            m_MultiUserHelper.AddObjectForAutomark(coreObj);

            return true;
        }


        /// <summary>
        /// Helper functions 
        /// </summary>
        private bool WriteConnectionParameter(ICoreObject coreObj, IClientPropertiesDataHandler clientPropertiesDataHandler)
        {
            // Copies the six connection values, ServerPath included, exactly as the handler holds
            // them; when the object has no connection attribute set it returns false.
            if ((coreObj.GetAttributeSet(typeof(IOpcUaClientConnectionData)) is IOpcUaClientConnectionData attributes))
            {
                attributes.ConnectionName = clientPropertiesDataHandler.ConnectionName;
                attributes.ConnectionTimeout = clientPropertiesDataHandler.ConnectionTimeout;
                attributes.MonitorTime = clientPropertiesDataHandler.MonitorTime;
                attributes.DNSServerAddress = clientPropertiesDataHandler.DNSServerAddress;
                attributes.ServerPort = clientPropertiesDataHandler.ServerPort;
                attributes.ServerPath = clientPropertiesDataHandler.ServerPath;
                return true;
            }
            return false;
        }
        private bool WriteSecurityParameter(ICoreObject coreObj, IClientPropertiesDataHandler clientPropertiesDataHandler)
        {
            // Copies the eight security values as they stand; when the object has no security
            // attribute set it returns false.
            if ((coreObj.GetAttributeSet(typeof(IOpcUaClientSecurityData)) is IOpcUaClientSecurityData attributes))
            {
                attributes.SecurityMsgMode = clientPropertiesDataHandler.SecurityMsgMode;
                attributes.SecurityPolicy = clientPropertiesDataHandler.SecurityPolicy;
                attributes.CheckServerCertificate = clientPropertiesDataHandler.CheckServerCertificate;
                attributes.TransportProfile = clientPropertiesDataHandler.TransportProfile;
                attributes.UserIdentityTokenType = clientPropertiesDataHandler.UserIdentityTokenType;
                attributes.UserName = clientPropertiesDataHandler.UserName;
                attributes.Password = clientPropertiesDataHandler.Password;
                attributes.CertificateID = clientPropertiesDataHandler.CertificateId;
                return true;
            }
            return false;
        }

        private bool WriteLocaleIDsParameter(ICoreObject coreObj, IClientPropertiesDataHandler clientPropertiesDataHandler)
        {
            // Returns false when the object has no language attribute set.
            if ((coreObj.GetAttributeSet(typeof(IOpcUaClientLanguagesData)) is IOpcUaClientLanguagesData attributes))
            {
                // The array is allocated on the caller's handler itself, so the handler is changed
                // by this call; a non-null array must have at least five entries.
                if (clientPropertiesDataHandler.LocaleIds == null)
                {
                    clientPropertiesDataHandler.LocaleIds = new string[5];
                }

                // CNBDM00185214 Switch-over is not working when both settings are empty ("")
                // Only set LocaleID0 when clientPropertiesDataHandler.LocaleIds[0] is not empty
                if (!string.IsNullOrEmpty(clientPropertiesDataHandler.LocaleIds[0]))
                { 
                    attributes.LocaleID0 = clientPropertiesDataHandler.LocaleIds[0];
                }
                // Slots 1 to 4 are always written, with null stored as an empty string: {"",
                // "en-US", null, null, null} leaves LocaleID0 unchanged, sets LocaleID1 to "en-US"
                // and clears the rest.
                attributes.LocaleID1 = clientPropertiesDataHandler.LocaleIds[1] ?? string.Empty;
                attributes.LocaleID2 = clientPropertiesDataHandler.LocaleIds[2] ?? string.Empty;
                attributes.LocaleID3 = clientPropertiesDataHandler.LocaleIds[3] ?? string.Empty;
                attributes.LocaleID4 = clientPropertiesDataHandler.LocaleIds[4] ?? string.Empty;
                return true;
            }
            return false;
        }
    }
}
