/*
 * Writes an edited node set back into a server configuration object. WriteSimaticInterface first
 * renames the node set's namespace and its folder object. It then exports the node set as indented
 * XML into memory, using the aliases recorded when this configuration was parsed. Finally it
 * stores the XML and the extension information through an adapter without creating undo commands.
 * Extension entries are wrapped so that their display node ids swap the old namespace URI prefix
 * for the new one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml;
using Siemens.Welrator.OpcUa.Base.Builder;
using Siemens.Welrator.OpcUa.Base.Exporter;
using Siemens.Welrator.OpcUa.Base.Parser;
using Siemens.Welrator.OpcUa.Base.Services.Resolve;
using Siemens.Welrator.OpcUa.Base.Types;
using Siemens.Welrator.OpcUa.BusinessLogic.Adapter;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Parser
{
    /// <summary>
    /// Allows access and modification of server configuration stored in the data handler.
    /// </summary>
    internal class ServerConfigurationWriter
    {
        private readonly IOpcUaService m_OpcUaService;

        public ServerConfigurationWriter(IOpcUaService opcUaService)
        {
            m_OpcUaService = opcUaService;			
        }

        /// <summary>
        /// Renames the namespace found under oldName, or under the custom prefix plus oldName. The
        /// new name gets the custom prefix unless it already has a URI prefix. If the namespace's
        /// numeric node 0 is a folder object, its browse name and first display name become the
        /// bare newName. Nothing changes when oldName is empty or no namespace matches.
        /// </summary>
        private void AdjustNodeSet(UaNodeSet nodeSet, string newName, string oldName)
        {
            if (nodeSet?.GlobalNamespaces == null || string.IsNullOrEmpty(oldName))
            {
                return;
            }

            int index = nodeSet.GlobalNamespaces.FindGlobalNamespaceIndex(oldName);
            if (index == -1)
            {
                // Falls back to the prefixed form, for example prefix+"A" when "A" itself is not
                // registered.
                index = nodeSet.GlobalNamespaces.FindGlobalNamespaceIndex(BuilderDefines.UriCustomNamespacePrefix + oldName);
            }

            UaNamespaces.UaNamespaceUsage ns = nodeSet?.GlobalNamespaces?.FindGlobalNamespace(index);
            if (ns == null)
            {
                return;
            }

            ns.Name = (BuilderDefines.HasUriPrefix(newName) ? newName : BuilderDefines.UriCustomNamespacePrefix + newName);
            UaObject uaObj = nodeSet.Lookup(new NodeId(NodeId.IdentifierType.Numeric, ns.Index, 0, 0u)) as UaObject;
            if (uaObj == null || !uaObj.IsFolder)
            {
                return;
            }

            uaObj.BrowseName.Name = newName;
            if (uaObj.DisplayNames.Count == 0)
            {
                return;
            }

            // Replaces the text with one that has a null locale.
            uaObj.DisplayNames[0] = new LocalizedText(null, newName);
        }

        /// <summary>
        /// Inverts the parse's alias table from alias to node id text into node id to alias, for
        /// the exporter. The result is empty when the parse for coreObjectId cannot be made active
        /// or when it has no aliases.
        /// </summary>
        private Dictionary<NodeId, string> GetAliasMap(UaNodeSet nodeSet, string coreObjectId)
        {
            Dictionary<NodeId, string> ret = new Dictionary<NodeId, string>();
            if (!nodeSet.SetActiveParse(coreObjectId))
            {
                return ret;
            }

            Dictionary<string, string> dictionary = nodeSet.Aliases; //lint !e925
            if (dictionary == null)
            {
                return ret;
            }
            foreach (KeyValuePair<string, string> item in dictionary)
            {
                // When two aliases resolve to the same NodeId, the later alias replaces the earlier one.
                ret[NodeId.Parse(item.Value, nodeSet)] = item.Key;
            }

            return ret;
        }

        /// <summary>
        /// Returns null for a null list; otherwise wraps each entry in order, with the URIs used
        /// for prefix replacement.
        /// </summary>
        private List<IWelratorExtensionInformation> WrapExtensionInformation(IReadOnlyList<IWelratorExtensionInformation> originalList, string uri, string oldUri)
        {
            if (originalList == null)
            {
                return null;
            }

            List<IWelratorExtensionInformation> simaticExtensionInformationList = new List<IWelratorExtensionInformation>();
            foreach (var item in originalList)
            {
                simaticExtensionInformationList.Add(new SimaticExtensionWrapper(item, uri, oldUri));
            }
            return simaticExtensionInformationList;
        }

        /// <summary>
        /// Returns false only when the parser or its node set is missing. The rename runs before
        /// export so that the written XML carries the new name.
        /// </summary>
        public bool WriteSimaticInterface(IUaXmlParser opcParser, string coreObjectId, string name, string oldName)
        {
            if (opcParser?.UaNodeSet == null)
            {
                return false;
            }
            IServiceFactory serviceFactory = m_OpcUaService.ServiceFactory;
            // A new adapter is built for each call from services taken from the factory.
            ServerConfigurationObjectAdapter serverConfigurationObjectAdapter = new ServerConfigurationObjectAdapter(serviceFactory.GetService<IObjectFrameNavigationService>(), serviceFactory.GetService<ICommandHelper>(), coreObjectId, serviceFactory.GetService<MultiUserHelper>(), serviceFactory.GetService<IListNodeFactoryService>());
            AdjustNodeSet(opcParser.UaNodeSet, name, oldName);
            using (MemoryStream memoryStream = new MemoryStream())
            {
                MemoryStream output = memoryStream;
                // CloseOutput is false so that disposing the XML writer leaves the memory stream
                // open for rewinding and storing.
                XmlWriterSettings settings = new XmlWriterSettings
                {
                    Indent = true,
                    CloseOutput = false
                };
                // The writer is disposed before the seek, so its buffered output is flushed into
                // the stream.
                using (XmlWriter xMLWriter = XmlWriter.Create(output, settings))
                {
                    UaNodeSetXmlExporter uaNodeSetXmlExporter =
                        UaNodeSetXmlExporterFactory.Create(opcParser.UaNodeSet, GetAliasMap(opcParser.UaNodeSet, coreObjectId));
                    uaNodeSetXmlExporter.Export(xMLWriter);
                }

                // Rewinds so the adapter reads the XML from the beginning.
                memoryStream.Seek(0L, SeekOrigin.Begin);
                serverConfigurationObjectAdapter.SetXmlInterfaceWithoutCommand(memoryStream);
                serverConfigurationObjectAdapter.SetXmlExtensionsWithoutCommand(WrapExtensionInformation(opcParser.UaNodeSet.FindSimaticExtensionList(coreObjectId), name, oldName));
            }
            return true;
        }

        /// <summary>
        /// Presents stored extension information with the display node id rebased from the old
        /// namespace URI to the new one; the other members pass through unchanged.
        /// </summary>
        private class SimaticExtensionWrapper : IWelratorExtensionInformation
        {
            private readonly IWelratorExtensionInformation m_Info;
            private readonly string m_NewUri;
            private readonly string m_OldUri;

            public SimaticExtensionWrapper(IWelratorExtensionInformation info, string newUri, string oldUri)
            {
                m_Info = info;
                m_NewUri = (BuilderDefines.HasUriPrefix(newUri) ? newUri : BuilderDefines.UriCustomNamespacePrefix + newUri);
                // The old URI gets the custom prefix only when the stored display node id has a
                // URI prefix and oldUri does not, so both sides are in the same form.
                m_OldUri = (BuilderDefines.HasUriPrefix(info.DisplayNodeId) && !BuilderDefines.HasUriPrefix(oldUri) ? BuilderDefines.UriCustomNamespacePrefix + oldUri : oldUri);
            }

            public string DisplayNodeId
            {
                get
                {
                    string displayNodeId = m_Info.DisplayNodeId;
                    // The escaped pattern is anchored at the start, and only one match is
                    // replaced. A value starting with prefix+"A" becomes one starting with
                    // prefix+"B". A null old URI gives an empty pattern, so the new URI is put in
                    // front.
                    Regex regex = new Regex("^" + Regex.Escape(m_OldUri ?? string.Empty));
                    return regex.Replace(displayNodeId, m_NewUri, 1); //lint !e1554 // no need of replace number of times
                }
            }

            public string ExtensionData => m_Info.ExtensionData;

            public int ExtensionId => m_Info.ExtensionId;
        }
    }
}
