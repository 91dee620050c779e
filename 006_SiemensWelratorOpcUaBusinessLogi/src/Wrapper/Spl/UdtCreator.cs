/*
 * Builds PLC user data types (UDTs) whose members mirror the node lists of an OPC UA client
 * interface, and reports problems as a list of compile errors. CreateUdts resets per-run state,
 * restores the UDT links, then walks each list group. Read and Write lists get one UDT per list,
 * and Method lists get one UDT per argument node that has children. Before creating anything, a
 * linked UDT is compared with the nodes by member name and type text: a match is reused, and a
 * mismatch is either emptied or dropped. Members are then added either as nested Struct members
 * inside one UDT or, when a feature flag and device support are both present, as separate UDTs per
 * structured node.
 */
namespace Siemens.Welrator.OpcUa.BusinessLogic.Wrapper.Spl
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    using Siemens.Automation.Basics;
    using Siemens.Automation.CommonServices;
    using Siemens.Automation.ObjectFrame;
    using Siemens.Automation.ObjectFrame.Extensions;
    using Siemens.Welrator.Lang.ModelAccess;
    using Siemens.Welrator.Lang.ModelAccess.Blocks;
    using Siemens.Welrator.Lang.Model.Idents;
    using Siemens.Welrator.PlcLanguages.BlockLogic;
    using global::OpcUa.Itf;
    using DataHandler;
    using Nodes;
    using Services;
    using Services.CompileService;
    using Automation.Features;
    using PlcLanguages.Public.BlockInterface;
    using Automation.Basics.Goto;
    using System.Text.RegularExpressions;
    using Automation.Basics.Localization;

    internal class UdtCreator
    {
        /// <summary>
        /// Suffix for method-argument UDT names, chosen by the argument node's IsInputArgument
        /// flag.
        /// </summary>
        private static readonly string MethodListInputs = "Inputs";
        private static readonly string MethodListOutputs = "Outputs";
        /// <summary>
        /// Not enforced while adding members; the catch blocks only compare the running struct
        /// count with it to pick the feedback id.
        /// </summary>
        private const uint MAX_STRUCTS_IN_UDT = 253U;
        /// <summary>
        /// A longer node name records an error, but the member is still added.
        /// </summary>
        private const uint MAX_UDT_MEMBER_LENGTH = 128U;
        private const string GENERAL_FEEDBACKID = "ClientError_GeneralErrorUDT";
        private const string MAX_STRUCTS_FEEDBACKID = "ClientError_MaxStructsInUDT";
        private const string DISPLAYNAME_MAX_LENGTH_FEEDBACKID = "ClientError_DisplayNameExceedsMaxLength";
        /// <summary>
        /// Controller whose services create the UDTs and whose feature support decides the
        /// generation mode.
        /// </summary>
        private readonly ICoreObject m_ControllerTarget;
        private readonly MultiUserHelper m_MultiUserHelper;
        /// <summary>
        /// Set when a UDT is created or when an existing UDT is found not to match its nodes;
        /// cleared by Reset.
        /// </summary>
        internal bool NewUdtsCreated;
        internal string ClientInterfaceName;
        /// <summary>
        /// Used as the navigation target of every compile error raised during a run.
        /// </summary>
        internal ICoreObject m_ClientInterface;
        private IUdtLinkManagerService m_UdtLinkManager;
        private readonly IOpcUaFeatureService m_FeatureService;
        /// <summary>
        /// Replaced by a new list in Reset, so a list returned by an earlier run is not appended to
        /// later.
        /// </summary>
        private List<CompileError> m_CompileErrors;

        internal UdtCreator(ICoreObject controllerTarget, MultiUserHelper multiUserHelper, IOpcUaFeatureService featureService)
        {
            m_ControllerTarget = controllerTarget;
            m_MultiUserHelper = multiUserHelper;
            this.NewUdtsCreated = false;
            this.m_FeatureService = featureService;
        }

        /// <summary>
        /// Entry point for one client interface. Reset must come first so errors, the flag and the
        /// interface from a previous run do not leak in. Returns the collected errors, which is an
        /// empty list when nothing failed.
        /// </summary>
        internal List<CompileError> CreateUdts(IUdtLinkManagerService udtLinkManager, ICoreObject clientInterface, IClientInterfaceListsHandler listsHandler)
        {
            this.Reset();
            this.m_UdtLinkManager = udtLinkManager;
            this.m_ClientInterface = clientInterface;
            this.ClientInterfaceName = clientInterface.GetName();

            // Links are restored before any lookup, because IsNewUdtRequired finds reusable UDTs
            // through the link manager.
            this.m_UdtLinkManager.RestoreLinks();

            foreach (var clientInterfaceHandlers in listsHandler.GetClientInterfaceHandlers)
            {
                this.ProcessClientInterfaceHandlers(clientInterfaceHandlers);
            }

            return this.m_CompileErrors;
        }

        private void Reset()
        {
            this.NewUdtsCreated = false;
            this.ClientInterfaceName = string.Empty;
            this.m_ClientInterface = null;
            this.m_CompileErrors = new List<CompileError>();
        }

        /// <summary>
        /// The group key names the list type, and keys other than Read, Write and Method are
        /// ignored. Read/Write lists are linked as NodeList with no node. In a Method list, each
        /// top-level ListDataNode is a method whose argument UDTs are linked one by one.
        /// </summary>
        private void ProcessClientInterfaceHandlers(KeyValuePair<string, List<IInterfaceListHandler>> clientInterfaceHandlers)
        {
            string listType = clientInterfaceHandlers.Key;

            foreach (IInterfaceListHandler listHandler in clientInterfaceHandlers.Value)
            {
                switch (listType)
                {
                    case "Read":
                    case "Write":
                        {
                            ICoreObject udt = this.CreateUdtFromListHandler(listHandler, this.ClientInterfaceName);
                            if (udt != null)
                            {
                                var udtLinkNotification = new UdtLinkNotification(
                                    null, listHandler, udt, OpcUaObjectType.NodeList, UdtLinkNotificationType.Create);
                                this.m_UdtLinkManager.HandleUdtLinkNotification(udtLinkNotification);
                            }

                            break;
                        }
                    case "Method":
                        {
                            foreach (ListDataNode methodNode in listHandler.GetListNodes().OfType<ListDataNode>())
                            {
                                var udtMethodNodePairList = this.CreateUdtsFromMethodNode(methodNode, listHandler, this.ClientInterfaceName);
                                foreach (KeyValuePair<ICoreObject, ListDataNode> udtNodePair in udtMethodNodePairList)
                                {
                                    // The link type follows the argument node, so input and output
                                    // UDTs of one method are told apart.
                                    OpcUaObjectType methodNodeType = udtNodePair.Value.IsInputArgument ? OpcUaObjectType.MethodInput : OpcUaObjectType.MethodOutput;
                                    var udtLinkNotification = new UdtLinkNotification(methodNode, listHandler, udtNodePair.Key, methodNodeType, UdtLinkNotificationType.Create);
                                    this.m_UdtLinkManager.HandleUdtLinkNotification(udtLinkNotification);
                                }
                            }

                            break;
                        }
                }
            }
        }

        /// <summary>
        /// rootNode is a method node. Each child that has children is an argument group (inputs or
        /// outputs) and gets its own UDT; children without children are skipped. Returns the UDT
        /// and argument-node pairs built so far, including on failure.
        /// </summary>
        private Dictionary<ICoreObject, ListDataNode> CreateUdtsFromMethodNode(ListDataNode rootNode, IInterfaceListHandler listHandler, string interfaceName)
        {
            var udtMethodNodePairList = new Dictionary<ICoreObject, ListDataNode>();
            // Shared by all argument groups of this method, so the catch block judges the struct
            // limit on the running total.
            uint structCount = 0;

            if (!rootNode.HasChildren)
            {
                return udtMethodNodePairList;
            }

            try
            {
                foreach (ListDataNode node in rootNode.Children)
                {
                    if (node.HasChildren)
                    {
                        var childNodes = node.Children.ToList();
                        ICoreObject existingUdt;
                        bool newUdtRequired = this.IsNewUdtRequired(childNodes, listHandler, out existingUdt, node);

                        // In the old generation mode a matching linked UDT is reused untouched. In
                        // the new mode even a matching UDT goes through AddNodesToUdt, which
                        // replaces same-named members.
                        if (!this.SupportsNewCodeGeneration() && !newUdtRequired)
                        {
                            udtMethodNodePairList.Add(existingUdt, node);
                        }
                        else
                        {
                            // A required UDT with a non-null existingUdt was emptied by
                            // IsNewUdtRequired for rebuilding, so a new one is created only when
                            // none is left.
                            if (newUdtRequired && existingUdt == null)
                            {
                                string listVarPostfix = node.IsInputArgument ? MethodListInputs : MethodListOutputs;
                                string udtName = $"{interfaceName}.{listHandler.Name}";
                                // The prefix is trimmed to leave room for the method name.
                                // Example: interface "CI", list "L", method "M" gives threshold
                                // 116, so "CI.L" is kept and the name is "CI.L.M.Inputs".
                                // CreateUserDataType may still change it to a unique name.
                                udtName = this.TrimMethodUdtNameLength(udtName, rootNode.NodeName.Length) + $".{rootNode.NodeName}" + $".{listVarPostfix}";
                                existingUdt = this.CreateUserDataType(udtName).CoreObject;
                            }

                            // Reached only if creation produced no object. This argument group is
                            // skipped with a general error, and the remaining groups are still
                            // processed.
                            if (existingUdt == null)
                            {
                                this.GenerateCompileError(listHandler.Name, GENERAL_FEEDBACKID);
                                continue;
                            }

                            IMemberDataView dataView = this.GetDataView(existingUdt);
                            this.AddNodesToUdt(childNodes, ref structCount, interfaceName, listHandler, dataView);
                            // Registers the UDT with the multi-user helper after its members are
                            // written.
                            this.m_MultiUserHelper.AddObjectForAutomark(existingUdt);

                            udtMethodNodePairList.Add(existingUdt, node);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Either no UDT was created at all, or it was created only partially.
                string feedbackId = structCount < MAX_STRUCTS_IN_UDT ? GENERAL_FEEDBACKID : MAX_STRUCTS_FEEDBACKID;
                // Any exception stops the remaining argument groups. For example, 253 or more
                // structured nodes counted gives the max-structs feedback, and 10 gives the
                // general one.
                this.GenerateCompileError(listHandler.Name, feedbackId);
                return udtMethodNodePairList;
            }

            return udtMethodNodePairList;
        }

        /// <summary>
        /// Builds the single UDT for a Read or Write list. Returns null for an empty list or when
        /// no UDT could be obtained. After an exception it returns whatever UDT was held, possibly
        /// partly filled, so the caller still links it.
        /// </summary>
        private ICoreObject CreateUdtFromListHandler(IInterfaceListHandler listHandler, string interfaceName)
        {
            ICoreObject udt = null;
            var childNodes = listHandler.GetListNodes().OfType<ListDataNode>().ToList();
            string listName = listHandler.Name;
            uint structCount = 0;

            if (!childNodes.Any())
            {
                return null;
            }

            try
            {
                // No node is passed, so the link is looked up by the list handler alone.
                bool newUdtRequired = this.IsNewUdtRequired(childNodes, listHandler, out udt);
              
                // No new UDT necessary.
                if (!this.SupportsNewCodeGeneration() && !newUdtRequired)
                {
                    return udt;
                }

                // Same rule as for method arguments: a non-null udt here was emptied for
                // rebuilding and is reused.
                if (newUdtRequired && udt == null)
                {
                    string udtName = $"{interfaceName}.{listName}";
                    // Keeps the base name at 123 characters at most before uniquifying.
                    udtName = this.TrimNameLength(udtName);
                    udt = this.CreateUserDataType(udtName).CoreObject;
                }

                if (udt == null)
                {
                    this.GenerateCompileError(listName, GENERAL_FEEDBACKID);
                    return null;
                }

                IMemberDataView dataView = this.GetDataView(udt);
                this.AddNodesToUdt(childNodes, ref structCount, interfaceName, listHandler, dataView);
                this.m_MultiUserHelper.AddObjectForAutomark(udt);
            }
            catch (Exception)
            {
                // Either no UDT was created at all, or it was created only partially.
                string feedbackId = structCount < MAX_STRUCTS_IN_UDT ? GENERAL_FEEDBACKID : MAX_STRUCTS_FEEDBACKID;
                this.GenerateCompileError(listName, feedbackId);
                // The error carries the feedback id chosen by the struct count, as in the method
                // path.
                return udt;
            }

            return udt;
        }

        /// <summary>
        /// Records one error whose message is the list name. Its navigation data asks the client
        /// editor to go to that list within the current client interface.
        /// </summary>
        private void GenerateCompileError(string listName, string feedbackId)
        {
            ILocationNavigator locationNavigator = StandardLocationNavigator.Create(new StandardLocationNavigatorData
            {
                CommandId = "OpcUaClientEditor.GoToDuplicateList",
                CommandObjects = new ArrayList { this.m_ClientInterface },
                CommandArguments = new NameObjectCollection { { "ListName", listName } }
            }); 

            this.m_CompileErrors.Add(new CompileError
            {
                FeedbackId = feedbackId,
                Message = listName,
                NavInfo = locationNavigator
            });
        }

        /// <summary>
        /// Returns false only when a linked UDT exists and matches the nodes, and udt is then that
        /// UDT. Returns true with udt still set when the link belongs to this same list object,
        /// after emptying it via ResetUdt. Returns true with udt null when there is no link, or
        /// when the link belongs to a different list object.
        /// </summary>
        private bool IsNewUdtRequired(List<ListDataNode> nodeList, IInterfaceListHandler listHandler, out ICoreObject udt, ListDataNode node = null)
        {
            UdtLink udtLink;
            udt = this.m_UdtLinkManager.FindLinkedUdt(listHandler, node, out udtLink);

            if (udt != null)
            {
                if (!IsUdtEqualToNodes(udt, nodeList))
                {
                    // Comparing core object ids tells a link created for this list apart from one
                    // made by another list with the same name.
                    if (udtLink.NodeListCoreObjectId == listHandler.CoreObjectId)
                    {
                        // reset only Links for Client Interfaces, not DataTypes
                        ResetUdt(udt);
                    }
                    else
                    {
                        // do not use the old UDT because a list with this name exists more than ones
                        udt = null;
                    }
                }
                else
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// A differing member count fails at once. Otherwise CheckNodes matches every member to a
        /// node by name. Because the counts are equal at this level, an extra node cannot go
        /// unnoticed.
        /// </summary>
        private bool IsUdtEqualToNodes(ICoreObject existingUdt, List<ListDataNode> nodeList)
        {
            const ViewElements ViewElements = ViewElements.VE_MEMBERS;
            var dataView = MemberViewUtils.CreateMemberDataView(existingUdt, ViewElements);

            if (dataView.ChildrenCount != nodeList.Count)
            {
                return false;
            }

            bool nodesMatch = this.CheckNodes(dataView.Children, nodeList);
            return nodesMatch;
        }

        /// <summary>
        /// Finds each member's node by name; SingleOrDefault throws when two nodes share that name,
        /// and the creating methods catch and report it. Scalar and non-struct member types are
        /// compared as text. Array members compare element type and total element count. Struct
        /// members compare child count and recurse. Any mismatch sets NewUdtsCreated and returns
        /// false.
        /// </summary>
        private bool CheckNodes(IMemberList dataMembers, List<ListDataNode> nodeList)
        {
            foreach (IMember member in dataMembers)
            {
                var node = nodeList.SingleOrDefault(x => x.NodeName.Equals(member.Name));
                if (node == null)
                {
                    this.NewUdtsCreated = true;
                    return false;
                }

                if (!TypeDataUtilities.IsPlainStruct(member.TypeData) && !this.IsArray(node))
                {
                    string memberType = member.TypeName; 
                    // A type naming a generated UDT carries the interface prefix, so only its last
                    // dotted segment is compared, e.g. "\"CI.Vehicle\"" becomes "Vehicle" against
                    // node type "Vehicle".
                    if (memberType.Contains(this.ClientInterfaceName))
                    {
                        memberType = this.ParseUdtType(memberType);
                    }

                    if (!this.TypesMatch(node.NodeType, memberType))
                    {
                        this.NewUdtsCreated = true;
                        return false;
                    }
                }

                if (member.ChildrenCount > 0)
                {
                    if (member.TypeData.IsArray && this.IsArray(node))
                    {
                        // Example: node type "Array[0..3] of Int" gives count 4 and element type
                        // "Int", which must equal the first array element's type and the member's
                        // child count.
                        int nodeChildrenCount = ParseNodeChildrenCount(node.NodeType);
                        string nodeMemberType = ParseNodeChildrenType(node.NodeType);
                        string memberChildrenType = member.Children?[0]?.TypeName;
                        if (memberChildrenType != null && memberChildrenType.Contains(this.ClientInterfaceName))
                        {
                            memberChildrenType = this.ParseUdtType(memberChildrenType);
                        }

                        if (this.TypesMatch(nodeMemberType, memberChildrenType) && nodeChildrenCount == member.ChildrenCount)
                        {
                            continue;
                        }

                        this.NewUdtsCreated = true;
                        return false;
                    }

                    // A struct node must have as many elements as the member has children, and
                    // every child must match recursively.
                    int nodeMemberCount = node.NumberOfElements();
                    if (node.HasChildren && nodeMemberCount == member.ChildrenCount && this.CheckNodes(member.Children, node.Children.ToList()))
                    {
                        continue;
                    }

                    this.NewUdtsCreated = true;
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Multiplies (upper bound + 1) over every "a..b" range in the type text. Example:
        /// "Array[0..3, 0..1] of Int" matches "0..3" and "0..1", giving 4 × 2 = 8. Only the upper
        /// bound is used, so "1..3" also counts 4. Returns -1 when no range is present, and an
        /// empty upper bound makes int.Parse throw.
        /// </summary>
        private int ParseNodeChildrenCount(string nodeType)
        {
            int count = 1;
            Regex regex = new Regex(@"\d*\.\.\d*");
            MatchCollection matches = regex.Matches(nodeType);

            if (matches.Count > 0)
            {
                int matchesCount = matches.Count;
                int[] numbers = new int[matchesCount];

                for (int i = 0; i < matchesCount; ++i)
                {
                    string[] words = matches[i].Value.Split(new char[] { '.' });
                    numbers[i] = int.Parse(words.Last()) + 1;
                }

                for (int i = matchesCount - 1; i >= 0; i--)
                {
                    count *= numbers[i];
                }
            }
            else
            {
                count = -1;
            }

            return count;
        }

        /// <summary>
        /// Extracts the array element type. The unescaped dot matches any character, usually the
        /// closing bracket. Example: "Array[0..3] of Int" matches "3] of Int", and splitting on "]
        /// of " leaves "Int". Returns an empty string when no " of " follows.
        /// </summary>
        private string ParseNodeChildrenType(string nodeType)
        {
            Regex regex = new Regex("\\d*.\\sof\\s.*$");
            Match match = regex.Match(nodeType);

            if (match.Success)
            {
                return match.Captures[0].Value.Split(new string[] { "] of " }, StringSplitOptions.None).LastOrDefault();
            }

            return string.Empty;
        }

        private string ParseUdtType(string nodeType)
        {
            // e.g. "Interface.Test.Vehicle9.Vehicle2"
            // Return "Vehicle2".
            return nodeType.Split(new char[] { '.' }).LastOrDefault()?.Trim(new char[] { '\\', '"' });
        }

        /// <summary>
        /// Quotes are removed from the member type only, whitespace is removed from both, and the
        /// comparison ignores case. So "Array[0..3] of Int" equals "array[0..3]of int".
        /// </summary>
        private bool TypesMatch(string nodeType, string memberType)
        {
            memberType = memberType.RemoveDoubleQuotes();
            string strippedNodeType = Regex.Replace(nodeType, @"\s+", string.Empty);
            string strippedMemberType = Regex.Replace(memberType, @"\s+", string.Empty);
            return strippedNodeType?.Equals(strippedMemberType, StringComparison.OrdinalIgnoreCase) == true;
        }

        /// <summary>
        /// Chooses the generation mode at each call. The old mode nests Struct members inside one
        /// UDT, while the new mode makes a separate UDT for each structured node.
        /// </summary>
        private void AddNodesToUdt(IEnumerable<ListDataNode> childNodes, ref uint structCount, string interfaceName, IInterfaceListHandler listHandler, IMemberDataView dataView = null)
        {
            if (this.SupportsNewCodeGeneration())
            {
                this.AddNodesToUdtWithStructSupport(childNodes, ref structCount, interfaceName, listHandler, dataView);
            }
            else
            {
                this.AddNodesToUdtWithoutStructSupport(null, childNodes, ref structCount, listHandler, dataView);
            }
        }

        /// <summary>
        /// For each structured node, the element type names a UDT "&lt;interface&gt;.&lt;type
        /// without quotes&gt;", which is created or rebuilt when needed. The UDT is linked as
        /// StructuredNode and filled recursively, and the parent then gets a member of that UDT's
        /// type. Leaf nodes are added with their own type. Each member is written through
        /// UpdateDataView, so same-named members are replaced rather than duplicated.
        /// </summary>
        private void AddNodesToUdtWithStructSupport(IEnumerable<ListDataNode> childNodes, ref uint structCount, string interfaceName, IInterfaceListHandler listHandler, IMemberDataView dataView = null)
        {
            foreach (ListDataNode node in childNodes)
            {
                string nodeType = node.NodeType;

                if (node.HasChildren)
                {
                    // Counted before any failure can happen, so the catch in the caller sees the
                    // struct total.
                    structCount++;
                    ICoreObject udt = null;
                    nodeType = this.IsArray(node) ? ParseNodeChildrenType(node.NodeType) : node.NodeType;
                    // Example: interface "CI" with node type "\"Vehicle\"" or "Array[0..3] of
                    // \"Vehicle\"" both give "CI.Vehicle".
                    string udtName = $"{interfaceName}.{nodeType.Replace("\"", string.Empty)}";

                    // When no new UDT is required, the linked UDT already matches, so its members
                    // are left alone and no notification is sent.
                    bool newUdtRequired = this.IsNewUdtRequired(node.Children.ToList(), listHandler, out udt, node);
                    if (newUdtRequired)
                    {
                        if (udt == null)
                        {
                            udt = this.CreateStructUserDataType(udtName);
                        }

                        var udtLinkNotification = new UdtLinkNotification(node, listHandler, udt, OpcUaObjectType.StructuredNode, UdtLinkNotificationType.Create);
                        
                        this.m_UdtLinkManager.HandleUdtLinkNotification(udtLinkNotification);

                        // The children nodes are part of the udt as well and must therefore be added
                        this.AddNodesToUdtWithStructSupport(node.Children, ref structCount, interfaceName, listHandler, this.GetDataView(udt));
                    }

                    string nodeTypeOrUdtName;
                    // HasChildren is true in this branch, so the struct test always passes and the
                    // choice rests on IsArray. For arrays only the element type text is swapped,
                    // e.g. "Array[0..3] of \"Vehicle\"" becomes "Array[0..3] of CI.Vehicle", using
                    // the possibly uniquified UDT name.
                    if (this.IsArray(node) && this.IsStruct(node))
                    {
                        nodeTypeOrUdtName = node.NodeType.Replace(nodeType, udt.GetName());
                    }
                    else
                    {
                        nodeTypeOrUdtName = udt.GetName();
                    }

                    // Add a child node which points to the previously generated udt
                    var member = this.UpdateDataView(dataView, null, node.NodeName, nodeTypeOrUdtName, listHandler.Name);

                    // Generated members are made not accessible to HMI whenever the member reports
                    // them as accessible.
                    if (member.IsHmiAccessible)
                    {
                        member.IsHmiAccessible = false;
                    }

                    if (!string.IsNullOrEmpty(node.Description))
                    {
                        member.Comment = node.Description;
                    }

                    // Only created or rebuilt UDTs are registered for marking.
                    if (newUdtRequired)
                    {
                        this.m_MultiUserHelper.AddObjectForAutomark(udt);
                    }
                }
                else
                {
                    var member = this.UpdateDataView(dataView, null, node.NodeName, nodeType, listHandler.Name);

                    if (member.IsHmiAccessible)
                    {
                        member.IsHmiAccessible = false;
                    }

                    if (!string.IsNullOrEmpty(node.Description))
                    {
                        member.Comment = node.Description;
                    }
                }
            }
        }

        /// <summary>
        /// Structured nodes become "Struct" members, and their children are added under that
        /// member. The data view is used only at the top level and parent below it. Members are
        /// added without removing any, which relies on this path running only on a new or emptied
        /// UDT.
        /// </summary>
        private void AddNodesToUdtWithoutStructSupport(IMember parent, IEnumerable<ListDataNode> childNodes, ref uint structCount, IInterfaceListHandler listHandler, IMemberDataView dataView = null)
        {
            // Not using struct declarations
            foreach (ListDataNode node in childNodes)
            {
                string nodeType = node.NodeType;

                if (node.HasChildren)
                {
                    nodeType = "Struct";
                    structCount++;
                }

                // The error is recorded, but the member is still added and processing continues.
                if (node.NodeName.Length > MAX_UDT_MEMBER_LENGTH)
                {
                    this.GenerateCompileError(listHandler.Name, DISPLAYNAME_MAX_LENGTH_FEEDBACKID);
                }

                var member = parent == null
                    ? MemberUtilities.AddChild(dataView, node.NodeName, nodeType)
                    : MemberUtilities.AddChild(parent, node.NodeName, nodeType);

                if (member.IsHmiAccessible)
                {
                    member.IsHmiAccessible = false;
                }

                if (!string.IsNullOrEmpty(node.Description))
                {
                    member.Comment = node.Description;
                }

                if (node.HasChildren)
                {
                    this.AddNodesToUdtWithoutStructSupport(member, node.Children, ref structCount, listHandler, null);
                }
            }
        }

        /// <summary>
        /// Both the global feature flag and the controller's support are required. A missing
        /// current feature set counts as disabled. The check is repeated on each call and not
        /// cached.
        /// </summary>
        private bool SupportsNewCodeGeneration()
        {
            const string FeatureStructUDT = "OpcUa-New-Struct-UDT-Generation-BL";
            bool blEnabled = FeatureSet.Current?.IsEnabled(FeatureStructUDT) == true;
            bool supportedForDevice = this.m_FeatureService.IsFeatureSupported(this.m_ControllerTarget, OpcUaFeatures.Feature.ClientGenerateUdtsForStructs);
            return blEnabled && supportedForDevice;
        }

        /// <summary>
        /// Removes any member with the same name before adding, so a rerun on a populated UDT
        /// replaces members instead of duplicating them. Every call here passes a null parent, so
        /// the data view is what gets updated.
        /// </summary>
        private IMember UpdateDataView(IMemberDataView dataView, IMember parent, string nodeName, string memberName, string listName)
        {
            IMember existingMember = parent == null
                ? dataView.Children.SingleOrDefault(x => x.Name.Equals(nodeName))
                : parent.Children?.SingleOrDefault(x => x.Name.Equals(nodeName));

            if (nodeName.Length > MAX_UDT_MEMBER_LENGTH)
            {
                this.GenerateCompileError(listName, DISPLAYNAME_MAX_LENGTH_FEEDBACKID);
            }

            if (existingMember != null)
            {
                if (parent != null)
                {
                    parent.Children.Remove(existingMember);
                }
                else
                {
                    dataView.Children.Remove(existingMember);
                }
            }

            return parent == null
                ? MemberUtilities.AddChild(dataView, nodeName, memberName)
                : MemberUtilities.AddChild(parent, nodeName, memberName);
        }

        /// <summary>
        /// True when the node is flagged as an array or its type text holds bracketed integer
        /// ranges, such as "Array[0..3, -1..1] of Int"; "Array[*] of Int" does not match.
        /// </summary>
        private bool IsArray(ListDataNode node)
        {
            if (node.IsArray)
            {
                return true;
            }

            Regex regex = new Regex(@"\[((-?\d+\.\.-?\d+)(\,\s)?)+\]");
            var match = regex.Match(node.NodeType);
            return match.Success;
        }

        private bool IsStruct(ListDataNode node)
        {
            return node.IsStruct || node.HasChildren;
        }

        private ICoreObject CreateStructUserDataType(string typename)
        {
            return this.CreateUserDataType(typename).CoreObject;
        }

        /// <summary>
        /// The requested name is made unique in the system data type folder, so the created UDT's
        /// name can differ and must be read back with GetName. NewUdtsCreated is set before the
        /// factory call.
        /// </summary>
        private IUserDataType CreateUserDataType(string typeName, string comment = null)
        {
            if (string.IsNullOrEmpty(typeName))
            {
                throw new ArgumentNullException(nameof(typeName));
            }

            var plService = this.m_ControllerTarget.GetCommonService<IIECPLSystemfolderService>();
            var blockFactory = this.m_ControllerTarget.GetCommonService<IBlockService>();

            var folder = plService.GetSystemfolder(this.m_ControllerTarget, "SystemDataTypeFolder");
            typeName = blockFactory.GetUniqueName(folder, typeName, ExtendedBlockType.UDT);

            var nameObjectCollection = new NameObjectCollection
            {
                { "CreatedByUI", false },
                { "Type", BlockType.UDT },
                { "Number", -1 },
                { "Name", typeName }
            };

            if (!string.IsNullOrEmpty(comment))
            {
                nameObjectCollection.Add("Comment", comment);
            }

            this.NewUdtsCreated = true;
            return blockFactory.CreateUserDataType(folder, typeName, nameObjectCollection);
        }

        /// <summary>
        /// Returns null for a null UDT, so callers can pass a UDT that has not been created.
        /// </summary>
        private IMemberDataView GetDataView(ICoreObject udt)
        {
            if (udt == null)
            {
                return null;
            }

            const ViewElements ViewElements = ViewElements.VE_MEMBERS;
            return MemberViewUtils.CreateMemberDataView(udt, ViewElements);
        }

        /// <summary>
        /// Deletes members from last to first so that removing one does not shift the indexes still
        /// to be visited.
        /// </summary>
        private void ResetUdt(ICoreObject udt)
        {
            var dataView = this.GetDataView(udt);

            for (int i = dataView.ChildrenCount - 1; i >= 0; i--)
            {
                dataView.Children[i].Delete();
            }
        }

        /// <summary>
        /// Example: a 130-character name is cut to its first 123 characters, while a 123-character
        /// name is left unchanged.
        /// </summary>
        private string TrimNameLength(string name)
        {
            if (name.Length >= 124)
            {
                name = name.Substring(0, 123);
            }

            return name;
        }

        /// <summary>
        /// The limit shrinks by the method name length. Example: a method name of 7 characters
        /// gives threshold 110, so a 115-character prefix is cut to 109 characters before the
        /// method name and argument suffix are appended.
        /// </summary>
        private string TrimMethodUdtNameLength(string name, int methodNameLength)
        {
            const int MethdodUdtMaxSize = 117;

            int nameLengthThreshold = MethdodUdtMaxSize - methodNameLength;
            if (name.Length >= nameLengthThreshold)
            {
                name = name.Substring(0, nameLengthThreshold - 1);
            }

            return name;
        }
    }
}
