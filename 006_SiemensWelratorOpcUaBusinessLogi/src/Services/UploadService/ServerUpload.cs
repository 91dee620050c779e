using Siemens.Automation.OMSPlus.Managed;
using System;
using System.Collections.Generic;
using Siemens.Automation.DomainServices;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.HwConfiguration.BusinessLogic.Acf.Devices.S7Plus.OpcUa;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Automation.ObjectFrame.Meta;
using Siemens.Automation.Basics;
using Siemens.Automation.Compression;
using Siemens.Automation.ObjectFrame.DependencyManagement;
using System.IO;
using System.Text;
using System.Linq;
using Object = Siemens.Automation.OMSPlus.Managed.Object;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services.UploadService
{
    /// <summary>
    /// Upload ServerInterface helper class
    /// </summary>
    internal class ServerUpload
    {
        /// <summary>
        /// Source of the client session and of the online target or card reader slot.
        /// </summary>
        private ILoadConnection m_LoadConnection;
        private ClientSession m_ClientSession;
        private IObjectFrameNavigationService m_FrameNavigation;
        private IWorkingContext m_WorkingContext;
        private const string c_IDataHandlerDlcId = "Siemens.Welrator.OpcUa.BusinessLogic.Base.OpcUaServiceDlc";
        /// <summary>
        /// Expected version in bytes 6 and 7 of the ES data header; records with any other version
        /// are ignored.
        /// </summary>
        private const byte c_VersionHigh = 0x01; 
        private const byte c_VersionLow = 0x00;

        public ServerUpload(ILoadConnection loadConnection, IObjectFrameNavigationService frameNavigation, IWorkingContext workingContext)
        {
            m_LoadConnection = loadConnection;
            m_ClientSession = loadConnection.ClientSession;
            m_FrameNavigation = frameNavigation;
            m_WorkingContext = workingContext;
        }

        /// <summary>
        /// Upload all ServerInterfaces as CompiledServerInterface and create config objects to the software tree
        /// </summary>
        /// <returns>true if upload is successfull, false if some error occurs</returns>
        public bool UploadServerInterfaces()
        {
            // With no session there is nothing to read, so the upload reports failure.
            if (m_ClientSession == null)
            {
                return false;
            }

            Object serverInterfaceObjects = new Object();

            // An online target takes priority over a card reader; with neither, the empty object
            // is still processed.
            if (m_LoadConnection.OnlineTarget != null)
            {
                serverInterfaceObjects = ExploreOnlineTarget();
            }
            else if (m_LoadConnection.CardReaderSlot != null)
            {
                serverInterfaceObjects = ExploreCardReader();
            }

            // Existing interfaces are deleted only after the source was explored, so a failed
            // explore keeps the project unchanged.
            IList<Object> children = serverInterfaceObjects != null ? GetChildObjects(serverInterfaceObjects) : null;
            if (children != null)
            {
                ClearExistingServerInterfaces();
                foreach (Object serverinterface in children)
                {
                    // Stops at the first failed interface, leaving those generated before it in
                    // place.
                    if (!GenerateServerInterface(serverinterface))
                    {
                        return false;
                    }
                }
            }        
            return true;
        }

        /// <summary>
        /// Remove all existing server interface objects from the tree
        /// </summary>
        private void ClearExistingServerInterfaces()
        {
            ICoreObject target = m_FrameNavigation.LookupCoreObject(m_LoadConnection.OfflineTarget.Id.ToString());
            if(target == null)
            {
                return;
            }

            ICoreObject serverFolder = m_FrameNavigation.GetOpcUaServerFolder(target);
            if(serverFolder == null)
            {
                return;
            }

            var coreObjects = serverFolder.GetChildren();

            // Deletes from the end so removing items does not shift the ones still to visit.
            for (int i = coreObjects.Count - 1; i >= 0; i--)
            {
                coreObjects[i].Delete();                
            }
        }

        /// <summary>
        /// Access to the ServerInterface information on an online target
        /// </summary>
        /// <returns>Server interface information relevant objects</returns>
        private Object ExploreOnlineTarget()
        {
            if (CheckOmsStructure())
            {
                Object xRef = new Object();
                // -1 is passed as the explore timeout.
                int timeOut = -1;
                Rid rid = new Rid((uint) Ids.omasetServerInterface.omaidOPCUA_SERVER_INTERFACE);
                if (m_ClientSession.Explore(rid, true, xRef, ref timeOut).Failed)
                {
                    return null;
                }
                return xRef;
            }
            return null;            
        }

        /// <summary>
        /// Access to the ServerInterface information on an card reader
        /// </summary>
        /// <returns>Server interface information relevant objects</returns>
        private Object ExploreCardReader()
        {
            if (CheckOmsStructure())
            {
                Object xRef = new Object();
                var proxyObjectRoot = m_ClientSession.ProxyObjectRoot;

                uint rid = (uint)Ids.omasetServerInterface.omaidOPCUA_SERVER_INTERFACE;
                if (proxyObjectRoot.GetObjectFromID(rid, ref xRef).Failed)
                {
                    return null;
                }
                return xRef;
            }
            return null;
        }

        /// <summary>
        /// Create OMSPlus object categories on the session
        /// </summary>
        /// <returns>true if all necessary OMS objects and categories are available, false if failure occurs</returns>
        private bool CheckOmsStructure()
        {
            // Creates the proxy objects the session needs before exploring; an already existing
            // object counts as success.
            Object proxyObject = new Object();
            Object omsSafeIf = new Object();
            Composition composition = new Composition();
            ObjectPlacement placement = new ObjectPlacement() { NewPosition = PlacementHint.EndUp };
            Error error = m_ClientSession.ProxyObjectRoot.CreateChildObject(new Rid((uint)Ids.omasetOPCUA_INVOKE_STRUCTURE.omaidOPCUA_SERVERINTERFACE_GLOBAL), ref proxyObject, composition, placement, new Rid((uint)Ids.omasetRoot.omaidOPCUA_INVOKE_STRUCTURE));

            if (error.Failed && error.Code != Errors.omaerrALREADYEXISTS)
            {
                return false;
            }
            error = m_ClientSession.ProxyObjectRoot.CreateChildObject(new Rid((uint)Ids.omasetOMSSecurityIfaceGlobal.omaidOMSSAFE_IF), ref omsSafeIf, composition, placement, new Rid((uint)Ids.omasetRootContainer.omaidOMSSECURITY_IFACE));
            if (error.Failed && error.Code != Errors.omaerrALREADYEXISTS)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Gets the child objects of parent folder
        /// </summary>
        /// <param name="parent">OMS Object with child elements</param>
        /// <returns>List of child elements</returns>
        private static IList<Object> GetChildObjects(Object parent)
        {
            Iterator it = new Iterator();
            Error error = it.InitForEachChildIterator(parent);
            if (error.Failed)
            {
                return null;
            }

            IList<Object> child = new List<Object>();
            while (it.CurrentObject != null)
            {
                Object obj = it.CurrentObject;
                child.Add(obj);
                it.Next();
            }

            return child;
        }

        /// <summary>
        /// Converts the objects of ServerInterface to a calculation relevant object and generates analysis data to the software tree object
        /// </summary>
        /// <param name="serverInterface">ServerInterface relevant OMS object</param>
        /// <returns>true if generation was successfull, false if failure occurs</returns>
        private bool GenerateServerInterface(Object serverInterface)
        {
            // The ES data checked here is never null, since GenerateCompiledServerInterface falls
            // back to an empty or zero buffer; a null result from that method is not checked
            // before use.
            CompiledServerInterface compiledServerInterface = CompiledServerInterface.GenerateCompiledServerInterface(serverInterface);
            if (compiledServerInterface.ESData != null)
            {
                string targetCoreObjectId = m_LoadConnection.OfflineTarget.Id.ToString();

                IDataHandler dataHandler = ServerInterfaceGenerateDataRecords();
                if (dataHandler == null)
                {
                    return false;
                }
                // The decoded record can be null for a bad header or bad lengths, and is passed to
                // the handler as is.
                IDataInformation dataInformation = DecodeServerinterfaceDataRecord(compiledServerInterface.ESData, targetCoreObjectId);
                return dataHandler.SetDataInformation(dataInformation);
            }
            
            return true;
        }

        /// <summary>
        /// Decodes the binary data of the server interface data record to an valid object are required for analysis generation
        /// </summary>
        /// <param name="dataRecord">ServerInterface data record</param>
        /// <param name="cpuCoreObjectId">A reference ID for the XML structure to rebuild at a later point in time</param>
        /// <returns>An analysis relevant data object</returns>
        private IDataInformation DecodeServerinterfaceDataRecord(byte[] dataRecord, string cpuCoreObjectId)
        {
            // Layout: 8 header bytes, one flag byte, a length-prefixed name, then a zlib stream
            // holding author, subtype, comment pairs, two lengths and the blob.
            using (MemoryStream dataStream = new MemoryStream(dataRecord))
            {
                // Use BinaryReader to read from Stream the simple data
                using (BinaryReader outterReader = new BinaryReader(dataStream, Encoding.UTF8, true))
                {
                    byte[] versionMagicData = outterReader.ReadBytes(8);
                    if (versionMagicData.Length < 8 || versionMagicData[6] != c_VersionHigh || versionMagicData[7] != c_VersionLow)
                    {
                        return null;
                    }

                    // Initializer order matters: the flag byte must be read before the name.
                    ServerInterfaceEsDataRecord record = new ServerInterfaceEsDataRecord()
                    {
                        CpuCoreObjectId = cpuCoreObjectId,
                        AsRelevant = outterReader.ReadByte() == 1,
                        Name = outterReader.ReadString()
                    };

                    // Continues from the current position of dataStream, just after the name.
                    using (ZlibDeflateStream zlibStream = new ZlibDeflateStream(dataStream, System.IO.Compression.CompressionMode.Decompress, true))
                    {
                        using (BinaryReader innerReader = new BinaryReader(zlibStream, Encoding.UTF8, true))
                        {
                            record.Author = innerReader.ReadString();
                            record.Subtype = innerReader.ReadString();

                            {
                                int dataRecordDescriptionCount = innerReader.ReadInt32();
                                for (int i = 0; i < dataRecordDescriptionCount; i++)
                                {
                                    // Arguments are evaluated left to right, so the key is read
                                    // before the value.
                                    record.Comments.Add(new KeyValuePair<string, string>(innerReader.ReadString(), innerReader.ReadString()));
                                }
                            }

                            // Retrieve length to split inner stream into two parts (XML data and extension data)
                            int xmlDataLength = innerReader.ReadInt32();
                            int extensionDataLength = innerReader.ReadInt32();

                            using (MemoryStream buffer = new MemoryStream())
                            {
                                // Decompress the binary data
                                zlibStream.CopyTo(buffer);
                                buffer.Position = 0;
                                byte[] blob = buffer.ToArray();

                                // Checked in long so that a large sum cannot overflow; for example
                                // lengths 10 and 4 need at least 14 bytes, and any bytes beyond
                                // that are ignored.
                                if (xmlDataLength < 0 || extensionDataLength < 0 || (long)xmlDataLength + extensionDataLength > blob.Length)
                                {
                                    return null;
                                }

                                // Split the binary data in it's frame elements
                                byte[] xmlBinaryData = new byte[xmlDataLength];
                                byte[] etensionBinaryData = new byte[extensionDataLength];

                                for (int i = 0; i < xmlDataLength; i++)
                                {
                                    xmlBinaryData[i] = blob[i];
                                }

                                record.XmlData = xmlBinaryData;


                                for (int i = 0; i < extensionDataLength; i++)
                                {
                                    etensionBinaryData[i] = blob[xmlDataLength + i];
                                }

                                record.ExtensionData = etensionBinaryData;
                            }
                        }
                    }

                    return record;
                }
            }
        }

        /// <summary>
        /// Activator of a DLC contained IDataHandler from the EVVAZA module
        /// </summary>
        /// <returns>IDataHandler instance of a loaded DLC</returns>
        private IDataHandler ServerInterfaceGenerateDataRecords()
        {
            // Null when the module cannot be loaded or does not offer IDataHandler.
            return (m_WorkingContext.DlcManager.Load(c_IDataHandlerDlcId) as IServiceProvider)?.GetService(typeof(IDataHandler)) as IDataHandler;
        }
    }
}
