/*
 * Builds and rebuilds an OPC UA client configuration data block from client configuration
 * handlers: a connection section, a namespace table, and structs for read, write and method node
 * lists. Compile is the main path. It saves each member's HMI/OPC UA flags, deletes every member,
 * rebuilds the sections, writes the node lists, writes the connection values and then fills the
 * namespace table, reapplies the saved flags and compiles the view. Writing the node lists fills
 * the shared namespace dictionary, so the namespace table can only be sized and filled after that
 * step. Every member is added through AddMemberToDataBlock, which turns a struct-limit error into
 * MaxStructsExceededException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Exceptions;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.Utils;
using Siemens.Welrator.PlcLanguages.Public.BlockInterface;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Wrapper.Spl
{
    /// <summary>
    /// Holds the block and lazily creates its member view; all reads and writes go through that
    /// view.
    /// </summary>
    internal class ConfigDataBlockWriter
    {
        /// <summary>
        /// The block being rebuilt; its member view is created from it on first use.
        /// </summary>
        private readonly ICoreObject m_DataBlock;
        /// <summary>
        /// Access paths of members that were not HMI read-only before the rebuild, collected by
        /// SaveDataBlockSettings and matched again by path afterwards.
        /// </summary>
        private readonly List<AccessPath> m_OpcUaWritable;
        /// <summary>
        /// Access paths of members that were HMI accessible before the rebuild.
        /// </summary>
        private readonly List<AccessPath> m_OpcUaccessible;
        /// <summary>
        /// Access paths of members that were HMI visible before the rebuild.
        /// </summary>
        private readonly List<AccessPath> m_HmiVisible;
        
        // Keeps track of NamespaceURI strings in the order in which they were created.
        // This order is used when assembling the config db structure.
        private readonly Dictionary<string,int> m_NamespaceDictionary;

        /// <summary>
        /// Display value of the ServerUri member found before the rebuild; the quoted empty literal
        /// stays in place when no such member exists.
        /// </summary>
        private string m_strServerUri = "''";

        /// <summary>
        /// Created on first access by the DataView property and reused for the object's lifetime.
        /// </summary>
        private IMemberDataView m_DataView;
        private IMemberDataView DataView => m_DataView ?? (m_DataView = m_DataBlock.CreateMemberDataView());

        internal ConfigDataBlockWriter(ICoreObject configDataBlock)
        {
            m_DataBlock = configDataBlock;
            m_NamespaceDictionary = new Dictionary<string, int>();
            m_OpcUaWritable = new List<AccessPath>();
            m_OpcUaccessible = new List<AccessPath>();
            m_HmiVisible = new List<AccessPath>();
        }

        /// <summary>
        /// Creates the connection section and an empty namespace section; node lists are not added.
        /// </summary>
        internal void ConstructEmptyConfiguration()
        {
            ConstructConnectionSection();
            ConstructNamespacesSection();
        }

        /// <summary>
        /// Adds an empty list struct for a new client list before any nodes are known.
        /// </summary>
        internal void ConstructListPlaceholder(string listName, string listType)
        {
            // Maps external list type names to section names; any other value is passed on
            // unchanged, so ConstructNodeList rejects it unless it already is ReadLists,
            // WriteLists or MethodLists.
            switch (listType)
            {
                case "OpcUa.ClientReadList":
                    listType = "ReadLists";
                    break;
                case "OpcUa.ClientWriteList":
                    listType = "WriteLists";
                    break;
                case "OpcUa.ClientMethodList":
                    listType = "MethodLists";
                    break;
            }

            // A count of 0 stays 0 in ConstructNodeList, so the arrays are created with bound 0.
            ConstructNodeList(listName, 0, listType);
        }

        /// <summary>
        /// The order of steps matters: flags must be read before the reset deletes the members, and
        /// reapplied only after every member has been recreated.
        /// </summary>
        internal void Compile(IClientConfigurationDataHandler dataHandler)
        {
            // The saved-flag lists are cleared so that paths from an earlier Compile do not apply
            // to this one.
            m_OpcUaWritable.Clear();
            m_OpcUaccessible.Clear();
            m_HmiVisible.Clear();
            // Recursively records flags and the ServerUri value of the current members before they
            // are deleted.
            SaveDataBlockSettings(DataView.Children);
            // Deletes every top-level member, so all sections below are created from scratch.
            ResetDataBlock();
            ConstructConnectionSection();
            ConstructNamespacesSection();
            // Writing node IDs here adds namespace URIs to m_NamespaceDictionary, which
            // PopulateNamespaces depends on later.
            ConstructAndPopulateNodeListSection(dataHandler.GetClientInterfaceListsHandler());
            PopulateConnectionInfo(dataHandler.GetClientInterfaceProperties());
            // Deletes the namespace arrays and creates them again with the size the node lists
            // produced, then writes the URIs.
            PopulateNamespaces();
            // Members are matched by access path, so a recreated member with the same path gets
            // its old flags back; new paths get all flags false.
            ApplySavedDataBlockSettings(DataView.Children);
            DataView.Compile(true);
        }

        /// <summary>
        /// Writes every ConnectInfo field plus the endpoint URL. String values are escaped as
        /// WSTRING literals, enums are written as their integer values, and any failure is wrapped
        /// in an InvalidOperationException.
        /// </summary>
        private void PopulateConnectionInfo(IClientPropertiesDataHandler clientPropertiesDataHandler)
        {
            IMember connectionInfo = DataView.Children["Connection"].Children["ConnectInfo"];
            // Fails before any value is written if the ConnectInfo member cannot be found.
            if (connectionInfo == null)
                throw new NullReferenceException(nameof(connectionInfo));
            // All writes happen inside one bulk-mode scope on the view.
            using (DataView.UseBulkMode())
            {
                try
                {
                    var accessPath = AccessPath.FromMember(connectionInfo.Children["SessionName"]);
                    // GetWString escapes and quotes the name, for example a name of ab becomes
                    // WSTRING#'ab'.
                    DataView.Lookup(accessPath).Member.DisplayValue = GetWString(clientPropertiesDataHandler.ConnectionName);

                    accessPath = AccessPath.FromMember(connectionInfo.Children["ApplicationName"]);
                    // GetApplicationName returns an empty string, so this member receives an empty
                    // WSTRING literal.
                    DataView.Lookup(accessPath).Member.DisplayValue = GetWString(GetApplicationName());

                    accessPath = AccessPath.FromMember(connectionInfo.Children["SecurityMsgMode"]);
                    // Enum settings are written as their underlying integer, for example a value
                    // of 2 is written as the text 2.
                    var intSecurityMsgMode = (int) clientPropertiesDataHandler.SecurityMsgMode;
                    DataView.Lookup(accessPath).Member.DisplayValue = intSecurityMsgMode.ToString();


                    accessPath = AccessPath.FromMember(connectionInfo.Children["SecurityPolicy"]);
                    var intSecurityPolicy = (int) clientPropertiesDataHandler.SecurityPolicy;
                    DataView.Lookup(accessPath).Member.DisplayValue = intSecurityPolicy.ToString();

                    accessPath = AccessPath.FromMember(connectionInfo.Children["ServerUri"]);
                    // Uses the value saved before the reset; this is the only field not taken from
                    // the properties handler.
                    DataView.Lookup(accessPath).Member.DisplayValue = m_strServerUri;

                    accessPath = AccessPath.FromMember(connectionInfo.Children["CheckServerCertificate"]);
                    DataView.Lookup(accessPath).Member.DisplayValue =
                        clientPropertiesDataHandler.CheckServerCertificate.ToString();

                    accessPath = AccessPath.FromMember(connectionInfo.Children["TransportProfile"]);
                    var intTransportProfile = (int) clientPropertiesDataHandler.TransportProfile;
                    DataView.Lookup(accessPath).Member.DisplayValue = intTransportProfile.ToString();

                    accessPath = AccessPath.FromMember(connectionInfo.Children["UserIdentityTokenType"]);
                    var intUserIdentityTokenType = (int) clientPropertiesDataHandler.UserIdentityTokenType;
                    DataView.Lookup(accessPath).Member.DisplayValue = intUserIdentityTokenType.ToString();

                    // The user name is written for both user-name and WELRATOR-user tokens; the
                    // password only for plain user-name tokens. Other token types get empty
                    // values.
                    var showUserName = clientPropertiesDataHandler.UserIdentityTokenType ==
                                       Model.UAUserIdentyTokenType.UAUITT_Username
                                       ||
                                       clientPropertiesDataHandler.UserIdentityTokenType ==
                                       Model.UAUserIdentyTokenType.UAUITT_WELRATORUser;

                    // Receives the escaped user name when showUserName is true and an empty string
                    // otherwise.
                    accessPath = AccessPath.FromMember(connectionInfo.Children["UserTokenParam1"]);
                    DataView.Lookup(accessPath).Member.DisplayValue =
                        showUserName ? GetWString(clientPropertiesDataHandler.UserName) : string.Empty;

                    var showPassword = clientPropertiesDataHandler.UserIdentityTokenType ==
                                       Model.UAUserIdentyTokenType.UAUITT_Username;

                    // Receives the escaped password only for plain user-name tokens and an empty
                    // string otherwise.
                    accessPath = AccessPath.FromMember(connectionInfo.Children["UserTokenParam2"]);
                    DataView.Lookup(accessPath).Member.DisplayValue =
                        showPassword ? GetWString(clientPropertiesDataHandler.Password) : string.Empty;

                    accessPath = AccessPath.FromMember(connectionInfo.Children["CertificateID"]);
                    DataView.Lookup(accessPath).Member.DisplayValue =
                        clientPropertiesDataHandler.CertificateId.ToString();

                    accessPath = AccessPath.FromMember(connectionInfo.Children["SessionTimeout"]);
                    DataView.Lookup(accessPath).Member.DisplayValue =
                        clientPropertiesDataHandler.ConnectionTimeout.ToString();

                    accessPath = AccessPath.FromMember(connectionInfo.Children["MonitorConnection"]);
                    DataView.Lookup(accessPath).Member.DisplayValue = clientPropertiesDataHandler.MonitorTime.ToString();

                    // The locale loop takes its length from the array in the block, not from the
                    // handler. LocaleIds must therefore hold at least that many entries; otherwise
                    // the index error is wrapped by the catch below.
                    accessPath = AccessPath.FromMember(connectionInfo.Children["LocaleIDs"]);
                    int childrenCount;
                    IMemberList children;
                    var localeIDs = DataView.Lookup(accessPath).Member;
                    children = localeIDs.Children;
                    if (children == null) throw new NullReferenceException("Children");
                    childrenCount = 0;
                    while (childrenCount < localeIDs.ChildrenCount)
                    {
                        // Each locale ID is written inside single quotes with no escaping, unlike
                        // the WSTRING fields.
                        children[childrenCount].DisplayValue =
                            "'" + clientPropertiesDataHandler.LocaleIds[childrenCount] + "'";
                        childrenCount++;
                    }

                    // ServerEndpointUrl is a sibling of ConnectInfo under Connection and receives
                    // the handler's ServerUri in single quotes, with no escaping.
                    accessPath = AccessPath.FromMember(DataView.Children["Connection"].Children["ServerEndpointUrl"]);
                    DataView.Lookup(accessPath).Member.DisplayValue =
                        "'" + clientPropertiesDataHandler.ServerUri + "'";
                }
                catch (Exception e)
                {
                    // Wraps any failure, including a missing child member, so callers see one
                    // exception type that keeps the original as its inner exception.
                    throw new InvalidOperationException("Error while writing values to configuration datablock.", e);
                }
            }
        }

        private string GetApplicationName()
        {
            return string.Empty;
        }

        /// <summary>
        /// Rebuilds the namespace arrays from m_NamespaceDictionary, then writes the count and one
        /// escaped URI per entry.
        /// </summary>
        private void PopulateNamespaces()
        {
            // Update mode deletes the existing namespace children and adds them again with bounds
            // that match the current dictionary size.
            ConstructNamespacesSection(updateInsteadOfCreate:true);

            var namespaceUris = DataView.Children["Namespaces"]?.Children["NamespaceURIs"];
            var namespaceCount = DataView.Children["Namespaces"]?.Children["NamespaceCount"];

            // Both the URI array and the count member must exist before anything is written.
            if (namespaceCount == null || namespaceUris?.Children == null)
            {
                throw new NullReferenceException("Unable to find all namespace members while setting namespace information");
            }

            namespaceCount.DisplayValue = m_NamespaceDictionary.Count.ToString();

            // Element i of NamespaceURIs receives the i-th dictionary entry in enumeration order;
            // the array was just sized from the same count, so every index is in range.
            for (var i = 0; i < m_NamespaceDictionary.Count; i++)
            {
                var elementAt = m_NamespaceDictionary.ElementAt(i);

                namespaceUris.Children[i].DisplayValue = GetWString(elementAt.Key);
            }
        }

        /// <summary>
        /// Writes the count and the node IDs of one list. Read and write lists fill Nodes; method
        /// lists fill MethodNodes from NodeId and ObjectNodes from ParentNodeId. Array element i
        /// matches nodeList[i].
        /// </summary>
        private void PopulateNodeList(IMember dbNodeListRoot, string listType, List<ListDataNode> nodeList)
        {
            // Method lists keep their node IDs under MethodNodes, the other list types under
            // Nodes.
            var memberName = listType.Equals("MethodLists") ? "MethodNodes" : "Nodes";
            var nodeIdFieldMember = dbNodeListRoot.Children?[memberName];
            
            AccessPath accessPath;
            
            // Only method lists have an ObjectNodes array; for the other types it stays null and
            // is never used.
            var objNodeIdFieldMember = listType.Equals("MethodLists") ? dbNodeListRoot.Children?["ObjectNodes"] : null;

            accessPath = AccessPath.FromMember(listType.Equals("MethodLists") ? dbNodeListRoot.Children["MethodCount"] : dbNodeListRoot.Children["NodeCount"]);
            // The count member is written before bulk mode starts; it receives the real node
            // count, for example 5, while the arrays were created with upper bound 4.
            DataView.Lookup(accessPath).Member.DisplayValue = nodeList.Count.ToString();

            using (DataView.UseBulkMode())
            {
                for (var i = 0; i < nodeList.Count; i++)
                {
                    switch (listType)
                    {
                        case "ReadLists":
                        case "WriteLists":
                            PopulateSdtNodeId(nodeList[i].NodeId, nodeIdFieldMember?.Children?[i]);
                            break;
                        case "MethodLists":
                            PopulateSdtNodeId(nodeList[i].NodeId, nodeIdFieldMember?.Children?[i]);
                            // A method entry needs both its method node and its parent object
                            // node, both written at the same index.
                            PopulateSdtNodeId(nodeList[i].ParentNodeId, objNodeIdFieldMember?.Children?[i]);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Maps the NodeId identifier-type letter to the numeric code stored in the block; any
        /// other letter aborts generation.
        /// </summary>
        private string ConvertCharIdentifierToUaIt(char charEncoding)
        {
            switch (charEncoding)
            {
                case 'i':
                    return "0"; // UAIT_NUMERIC
                case 's':
                    return "1"; // UAIT_STRING
                case 'g':
                    return "2"; // UAIT_GUID
                case 'b':
                    return "3"; // UAIT_BYTESTRING
            }
            throw new InvalidOperationException("Unable to decode NodeId during config db generation (invalid type).");
        }

        /// <summary>
        /// Parses a NodeId string of the form namespaceUri;x=identifier and writes its namespace
        /// index, identifier type and identifier into one SDT node struct. Namespace URIs receive
        /// indexes in the order first seen.
        /// </summary>
        private void PopulateSdtNodeId(string uaNodeId, IMember dbNode)
        {
            if (dbNode == null)
            {
                throw new NullReferenceException("Attempted to populate a null node.");
            }

            // A URI that itself contains a semicolon splits into more than two parts and is
            // rejected below.
            var splitByNamespace = uaNodeId.Split(';');

            if(splitByNamespace.Length != 2)
            {
                throw new InvalidOperationException("Unable to decode NodeId during config db generation.");
            }

            var namespaceUri = splitByNamespace[0];

            var nodeString = splitByNamespace[1];

            // Needs a type letter, an equals sign and at least one identifier character, so s=
            // alone is rejected. For example, urn:a;s=Temp gives namespace urn:a, type letter s
            // and identifier Temp.
            if (nodeString.Length <= 2 || nodeString[1] != '=')
            {
                throw new InvalidOperationException("Unable to decode NodeId during config db generation.");
            }
            // For the s=Temp example, this yields type code 1, and the identifier is written as
            // WSTRING#'Temp'.
            var identifierType = ConvertCharIdentifierToUaIt(nodeString[0]);
            var identifier = nodeString.Substring(2);
            AccessPath accessPath;

            accessPath = AccessPath.FromMember(dbNode.Children["NamespaceIndex"]);
            // The first new URI gets index 0 and the next one gets 1, because each index equals
            // the dictionary count at the time it is added. A repeated URI reuses its existing
            // index.
            if (!m_NamespaceDictionary.ContainsKey(namespaceUri))
            {
                m_NamespaceDictionary.Add(namespaceUri, m_NamespaceDictionary.Count);
            }
            DataView.Lookup(accessPath).Member.DisplayValue = m_NamespaceDictionary[namespaceUri].ToString();

            accessPath = AccessPath.FromMember(dbNode.Children["IdentifierType"]);
            DataView.Lookup(accessPath).Member.DisplayValue = identifierType;

            accessPath = AccessPath.FromMember(dbNode.Children["Identifier"]);
            DataView.Lookup(accessPath).Member.DisplayValue = GetWString(identifier);
        }

        /// <summary>
        /// Turns text into a WSTRING literal, with $ as the escape character.
        /// </summary>
        private string GetWString(string value)
        {
            // Dollar signs are doubled before quotes are escaped, so the $ added for a quote is
            // not doubled again. For example, it's $5 becomes WSTRING#'it$'s $$5'.
            value = value.Replace("$", "$$");
            value = value.Replace("'", "$'");

            return "WSTRING#'" + value + "'";
        }

        /// <summary>
        ///     Constructs the connection section of the config data block. The data block in question is the SDT
        ///     ConfigurationDB, generated by the library.
        /// </summary>
        private void ConstructConnectionSection()
        {
            // Creates the Connection struct at the top level of the block, hides it from HMI, and
            // adds its three children from the type dictionary.
            var connection = AddMemberToDataBlock("Connection", ConfigDb.TypeDictionary["Connection"]);
            connection.IsHmiAccessible = false;

            AddMemberToDataBlock("ConnectInfo", ConfigDb.TypeDictionary["ConnectInfo"], connection);
            AddMemberToDataBlock("ConnectionHdl", ConfigDb.TypeDictionary["ConnectionHdl"], connection);
            AddMemberToDataBlock("ServerEndpointUrl", ConfigDb.TypeDictionary["ServerEndpointUrl"], connection);
        }

        /// <summary>
        /// Creates the Namespaces struct, or in update mode empties the existing one, then adds
        /// arrays whose bound is taken from the current dictionary size.
        /// </summary>
        private void ConstructNamespacesSection(bool updateInsteadOfCreate=false)
        {
            IMember namespaces=null;
            if (updateInsteadOfCreate)
            {
                namespaces = DataView.Children["Namespaces"];
                // Children are deleted from the last index down, so the indexes that remain stay
                // valid while the loop runs.
                for (var i = namespaces.ChildrenCount-1; i >= 0; i--)
                {
                    namespaces.Children?[i].Delete();
                }
            }
            else
            {
                namespaces = AddMemberToDataBlock("Namespaces", ConfigDb.TypeDictionary["Namespaces"]);
                namespaces.IsHmiAccessible = false;
            }
            
            // During Compile this runs once before any node is written and again in update mode
            // afterwards; the second run gives the final size.
            var nsIndexSize = m_NamespaceDictionary.Count;

            if (nsIndexSize > 0)
            {
                // With 3 URIs the bound becomes 2; with 0 it stays 0, so the arrays are never
                // formatted with a negative bound.
                --nsIndexSize; // Config DB expects Array[0..n], even though Size-1=n.
            }

            // The bound is placed into each array type template from ConfigDb.TypeDictionary.
            var namespaceUris = String.Format(ConfigDb.TypeDictionary["NamespaceURIs"], nsIndexSize);
            var serverNamespaceIndexes = String.Format(ConfigDb.TypeDictionary["ServerNamespaceIndexes"], nsIndexSize);
            var namespaceStatusList = String.Format(ConfigDb.TypeDictionary["NamespaceStatusList"], nsIndexSize);
            var namespaceCount = ConfigDb.TypeDictionary["NamespaceCount"];

            AddMemberToDataBlock("NamespaceURIs", namespaceUris, namespaces);
            AddMemberToDataBlock("ServerNamespaceIndexes", serverNamespaceIndexes, namespaces);
            AddMemberToDataBlock("NamespaceStatusList", namespaceStatusList, namespaces);
            AddMemberToDataBlock("NamespaceCount", namespaceCount, namespaces);
        }


        /// <summary>
        /// Processes the read handlers first, then write, then method. This order decides the order
        /// of the sections and the order in which namespace URIs receive their indexes.
        /// </summary>
        private void ConstructAndPopulateNodeListSection(IClientInterfaceListsHandler interfaceListsHandler)
        {
            // Read
            interfaceListsHandler.GetClientInterfaceHandlers
                .Where(handler => handler.Key.Equals("Read"))
                .ForEach(handler => ProcessListHandlers(handler.Value, "ReadLists"));

            // Write
            interfaceListsHandler.GetClientInterfaceHandlers
                .Where(handler => handler.Key.Equals("Write"))
                .ForEach(handler => ProcessListHandlers(handler.Value, "WriteLists"));

            // Method
            interfaceListsHandler.GetClientInterfaceHandlers
                .Where(handler => handler.Key.Equals("Method"))
                .ForEach(handler => ProcessListHandlers(handler.Value, "MethodLists"));
        }

        /// <summary>
        /// For each list handler, creates the list struct sized to its data nodes, finds it again
        /// in the view and writes its nodes.
        /// </summary>
        private void ProcessListHandlers(List<IInterfaceListHandler> listHandlers, string listType)
        {
            foreach (var itemListHandler in listHandlers)
            {
                // Only spaces are trimmed from the name, and the trimmed name is used for both
                // creating and finding the list.
                var trimmedName = itemListHandler.Name.Trim(' ');

                // Only ListDataNode entries are kept, and the array is sized from this filtered
                // count.
                var listNodes = itemListHandler.GetListNodes()
                    .OfType<ListDataNode>()
                    .ToList();

                // If a list with the same name (ignoring case) already exists, no new struct is
                // created and its existing arrays receive the nodes.
                ConstructNodeList(trimmedName, listNodes.Count, listType);

                IMember nodeListRoot = null;
                // Method lists are looked up under their fixed section name; any other type leaves
                // the root null and leads to the exception below.
                if (listType.Equals("MethodLists"))
                {
                    nodeListRoot = DataView.Children["MethodLists"].Children?[trimmedName];
                }
                else if (listType.Equals("ReadLists") || listType.Equals("WriteLists"))
                {
                    nodeListRoot = DataView.Children[listType].Children?[trimmedName];
                }

                if (nodeListRoot == null)
                {
                    throw new NullReferenceException("Unable to locate list root.");
                }

                PopulateNodeList(nodeListRoot, listType, listNodes);
            }
        }

        /// <summary>
        /// Renames the first list named oldName, checking the read, write and method sections in
        /// that order. The name match is case-sensitive, and nothing changes if no list matches.
        /// </summary>
        internal void HandleNodeListRename(string oldName, string newName)
        {
            var rootNames = new[] {"ReadLists", "WriteLists", "MethodLists"};

            foreach (var list in rootNames)
            {
                // SingleOrDefault throws if more than one member matches, and returns null if a
                // section does not exist yet.
                var root = DataView.Children.SingleOrDefault(member => member.Name.Equals(list));
                if (root != null)
                {
                    var oldMember = root.Children.SingleOrDefault(member => member.Name.Equals(oldName));
                    if (oldMember != null)
                    {
                        // Stops after the first rename, so a list with the same name in a later
                        // section keeps its name.
                        oldMember.Name = newName;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Creates a list struct with a count member and arrays sized for nodeCount entries. The
        /// parent section is created on demand, and an existing list with the same name is left
        /// unchanged.
        /// </summary>
        private void ConstructNodeList(string listName, int nodeCount, string listType)
        {
            // Only the three section names are accepted; the exception message is the parameter
            // name.
            if (!listType.Equals("ReadLists") && 
                !listType.Equals("WriteLists") && 
                !listType.Equals("MethodLists"))
            {
                throw new ArgumentException(nameof(listType));
            }

            var methodList = listType == "MethodLists";

            // The section struct is reused if it exists and created otherwise, so the first list
            // of each type also creates its section.
            var nodeListSection =
                    DataView.Children.SingleOrDefault(
                        member =>
                            member.Name.Equals(listType)) ?? AddMemberToDataBlock(listType, "Struct");
            // The check ignores case, so Read1 and read1 count as the same list.
            if (DoesMemberExist(nodeListSection,listName))
            {
                return;
            }

            nodeListSection.IsHmiAccessible = false;

            // Converts the count into an upper bound: 5 nodes give bound 4, and 0 or 1 both give
            // bound 0.
            if (nodeCount > 0)
            {
                nodeCount--;
            }
            // The list is created as a plain struct, and its members depend on the type: method
            // lists get MethodCount, ObjectNodes, MethodNodes and MethodHdls; the others get
            // NodeCount, Nodes and NodeHdls.
            var list = AddMemberToDataBlock(listName, "Struct", nodeListSection);

            if (methodList)
            {
                var objectNodes = String.Format(ConfigDb.TypeDictionary["ObjectNodes"], nodeCount);
                var methodNodes = String.Format(ConfigDb.TypeDictionary["MethodNodes"], nodeCount);
                var methodHdls = String.Format(ConfigDb.TypeDictionary["MethodHdls"], nodeCount);
                AddMemberToDataBlock("MethodCount", ConfigDb.TypeDictionary["MethodCount"], list);
                AddMemberToDataBlock("ObjectNodes", objectNodes, list);
                AddMemberToDataBlock("MethodNodes", methodNodes, list);
                AddMemberToDataBlock("MethodHdls", methodHdls, list);
            }
            else
            {
                var nodeIds = String.Format(ConfigDb.TypeDictionary["Nodes"], nodeCount);
                var nodeHdls = String.Format(ConfigDb.TypeDictionary["NodeHdls"], nodeCount);
                AddMemberToDataBlock("NodeCount", ConfigDb.TypeDictionary["NodeCount"], list);
                AddMemberToDataBlock("Nodes", nodeIds, list);
                AddMemberToDataBlock("NodeHdls", nodeHdls, list);
            }


        }

        /// <summary>
        /// Returns false for a parent with no child list or no children; otherwise compares names
        /// with InvariantCultureIgnoreCase.
        /// </summary>
        private bool DoesMemberExist(IMember parent, string proposedChildName)
        {
            if (parent.Children == null || parent.ChildrenCount == 0)
            {
                return false;
            }

            return parent.Children
                .Where(child => child.Name.Equals(proposedChildName, StringComparison.InvariantCultureIgnoreCase))
                .Any();
        }

        /// <summary>
        /// Removes every top-level member, working from the last index to the first so the
        /// remaining indexes stay valid.
        /// </summary>
        private void ResetDataBlock()
        {
            for (var i = DataView.ChildrenCount-1; i >= 0; i--)
            {
                DataView.Children[i].Delete();
            }
        }

        /// <summary>
        ///     Collects the OPC UA/HMI settings of all members of the data block.
        /// </summary>
        private void SaveDataBlockSettings(IMemberList memberList)
        {
            foreach (var member in memberList)
            {
                // Used in later operations.
                if (member.Name == "ServerUri")
                {
                    m_strServerUri = member.DisplayValue;
                }

                // A member that is not HMI read-only is recorded as writable, keyed by its access
                // path.
                if (!member.IsHmiReadonly)
                {
                    m_OpcUaWritable.Add(member.AccessPath);
                }

                if (member.IsHmiAccessible)
                {
                    m_OpcUaccessible.Add(member.AccessPath);
                }

                if (member.IsHmiVisible)
                {
                    m_HmiVisible.Add(member.AccessPath);
                }

                // Recurses depth-first, so nested members are recorded under their full access
                // paths.
                if (member.ChildrenCount > 0)
                {
                    SaveDataBlockSettings(member.Children);
                }
            }
        }

        /// <summary>
        ///     Applies the OPC UA/HMI settings from the previous version of the DataBlock, if one existed.
        /// </summary>
        private void ApplySavedDataBlockSettings(IMemberList memberList)
        {
            // Visits every member of the rebuilt block depth-first and gives it the flags recorded
            // for its access path; members that had no recorded flags get false for each one.
            foreach (var member in memberList)
            {
                // The writable-list result is passed as the isReadOnly argument, and
                // SetOpcUaHmiSettings hands its negation to SetHmiFlags.
                SetOpcUaHmiSettings(member, m_OpcUaccessible.Contains(member.AccessPath),
                    m_HmiVisible.Contains(member.AccessPath), m_OpcUaWritable.Contains(member.AccessPath));

                if (member.ChildrenCount > 0)
                {
                    ApplySavedDataBlockSettings(member.Children);
                }
            }
        }


        /// <summary>
        /// Adds a member of the given type to the data block, or to the given parent member.
        /// </summary>
        private IMember AddMemberToDataBlock(string memberName, string typeName, IMember parent = null,
            string initialValue = null)
        {
            // Adds the member to the top level of the view when parent is null, otherwise under
            // parent. Struct-limit errors and any InvalidOperationException both surface as
            // MaxStructsExceededException.
            IMember newMember = null;
            try
            {
                newMember = parent == null
                    ? MemberUtilities.AddChild(DataView, memberName, typeName)
                    : MemberUtilities.AddChild(parent, memberName, typeName);

                // Check for errors here, could imply that the maximum number of struct entries has been exceeded.
                if (newMember.HasErrors)
                {
                    // Only the struct-limit message is handled here; other errors stay on the
                    // member and the member is returned.
                    newMember.GetErrors().ForEach(error =>
                    {   
                        if (error.FeedbackMessageId.Equals("MsgNoOfStructsExceedsLimit", 
                            StringComparison.InvariantCultureIgnoreCase))
                        {
                            // The failed member is removed before the exception is thrown, so it
                            // does not remain in the block.
                            newMember.Delete();
                            throw new MaxStructsExceededException();
                        }
                    });
                }

                if (initialValue != null)
                {
                    newMember.DisplayValue = initialValue;
                }
            }
            catch (InvalidOperationException)
            {
                // Any InvalidOperationException raised while adding or setting the initial value
                // is reported as a struct-limit failure.
                throw new MaxStructsExceededException();
            }


            return newMember;
        }

        /// <summary>
        /// Passes the accessible and visible flags through unchanged and the negated third flag to
        /// MemberUtilities.SetHmiFlags.
        /// </summary>
        private void SetOpcUaHmiSettings(IMember member, bool isAccessible, bool isVisible, bool isReadOnly)
        {
            try
            {
                // An InvalidOperationException here is ignored, so one member that cannot take the
                // flags does not stop the rest of the tree.
                MemberUtilities.SetHmiFlags(member, isAccessible, isVisible, !isReadOnly);
            }
            catch (InvalidOperationException)
            {
                // The member may no longer exist; no action is needed.
            }
        }
    }
}
