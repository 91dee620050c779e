/*
 * Builds the flat list of child rows shown under one element row, choosing how to find the
 * children from the node's list handler and its element type name. The constructor stores the
 * service provider and then fills the list at once, because View and the language lookup both go
 * through that provider. Children come either straight from the node's data nodes, or from a
 * folder-type string derived from the parent OpcUaElementGridRow, which also picks the
 * WelratorInterfaceNodeTypes value given to each row. A child gets a row only if
 * DbVisibilityChecker shows it or it is a program-blocks subfolder or program-unit folder.
 * InsertChild and AddChild add single rows after construction.
 */
using System;
using JetBrains.Annotations;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.OpcUa.BusinessLogic;
using Siemens.Welrator.OpcUa.BusinessLogic._Helper;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.Services.NodeServices;
using Siemens.Welrator.OpcUa.UserInterface.Editors.Common.BrowsableGrid.Collections;
using Siemens.Welrator.OpcUa.UserInterface.Editors.Common.BrowsableGrid.DataModel.Row;
using Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.BusinessLogic;
using Siemens.Welrator.OpcUa.UserInterface.Editors.WelratorInterfaceEditor.BusinessLogic;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.DataModel
{
    /// <summary>
    /// The "flat" grid of all (and only) child rows of the Simatic Element.
    /// </summary>
    internal class OpcUaElementsChildCollection : StandardBrowsableCollection<CommonGridRow>
    {
        /// <summary>
        /// The provider must be stored before CreateChildRows runs, since every row factory is
        /// built from View, which reads m_ServiceProvider; in the other order every factory would
        /// get a null view.
        /// </summary>
        public OpcUaElementsChildCollection([NotNull] UaDataWelratorElementNode node, [NotNull] IBrowsable parent, [NotNull] IServiceProvider serviceProvider)
        {
            m_ServiceProvider = serviceProvider;
            CreateChildRows(node, parent);
        }

        /// <summary>
        /// A new factory is made per call so the row is bound to the view current at that moment;
        /// the row goes in at startIndex through InsertRow, while AddChild appends through AddRow.
        /// </summary>
        public void InsertChild(IDataNode rootNode, IDataNode node, IBrowsable parent, int startIndex)
        {
            var rowFactory = new WelratorElementsRowFactory(View);

            InsertRow(startIndex, rowFactory.CreateRow(rootNode, node, parent));
        }

        public void AddChild(IDataNode rootNode, IDataNode node, IBrowsable parent)
        {
            var rowFactory = new WelratorElementsRowFactory(View);
            AddRow(rowFactory.CreateRow(rootNode, node, parent));
        }

        /// <summary>
        /// Plain list data nodes are checked before dictionaries, so a handler with both takes the
        /// first branch. A null handler, or a dictionary node whose element type name matches none
        /// of the four cases, leaves the collection empty.
        /// </summary>
        private void CreateChildRows([NotNull] UaDataWelratorElementNode node, [NotNull] IBrowsable parent)
        {
            var handler = node.CreateListHandler();
            if (handler == null)
                return;
            if (HasListDataNodes(handler))
            {
                if (node.IsCoreObject)
                    CreateChildRowsForCoreObjects(node, parent);
                else
                    CreateChildRowsForDataNodes(node, parent);
            }
            else if (HasListADictionary(handler))
            {
                // The dispatch compares the element type's full name as a string, so the exact
                // namespace and class name decide the branch.
                var name = node.GetElementType().FullName;
                if (CoreObjectTypes.TagTableDataImplementation.Equals(name))
                {
                    // Tag Folder
                    var rootNode = node.RootFolder as ICoreObject;
                    if (rootNode != null) CreateTagSubFolders(node, parent, rootNode);
                }
                else if (CoreObjectTypes.TagDataImplementation.Equals(name))
                {
                    // Tag 
                    var rootNode = node.RootFolder as ICoreObject;
                    if (rootNode != null) CreateTagStructure(node, parent, rootNode);
                }
                else if (CoreObjectTypes.UnitDataImplementation.Equals(name))
                {
                    // SoftwareUnit (Expandable)
                    if (node.RootFolder is ICoreObject)
                        CreateChildRowsForSoftwareUnits(node, parent);
                }
                else if (s_OpcUaElementGridRow.Equals(name))
                    CreateChildRowsForMultipleNodes(node, parent);
            }
        }

        /// <summary>
        /// Only tag tables are treated specially here; a tag table whose RootFolder is not an
        /// ICoreObject gets no rows and does not fall back to listing data nodes. Every other core
        /// object lists its data nodes directly.
        /// </summary>
        private void CreateChildRowsForCoreObjects([NotNull] UaDataWelratorElementNode rootNode, [NotNull] IBrowsable parent)
        {
            var name = rootNode.GetElementType().FullName;

            if (CoreObjectTypes.TagTableDataImplementation.Equals(name))
            {
                // Tag Folder
                var coreObject = rootNode.RootFolder as ICoreObject;
                if (coreObject != null) CreateTagSubFolders(rootNode, parent, coreObject);
            }
            else
            {
                CreateChildRowsForDataNodes(rootNode, parent);
            }
        }

        /// <summary>
        /// Both checks pass the handler to SimaticElementsNodeService and return its answer; the
        /// fully qualified name resolves the service type explicitly.
        /// </summary>
        private static bool HasListADictionary([NotNull] IInterfaceListHandler handler)
        {
            return global::Siemens.Welrator.OpcUa.BusinessLogic.Services.NodeServices.SimaticElementsNodeService.HasDictionaries(handler);
        }

        private static bool HasListDataNodes([NotNull] IInterfaceListHandler handler)
        {
            return global::Siemens.Welrator.OpcUa.BusinessLogic.Services.NodeServices.SimaticElementsNodeService.HasPlainListDataNodes(handler);
        }

        /// <summary>
        /// Every child is built against rootNode with the factory's default node type, unlike the
        /// software-unit and multiple-node paths, which pass an explicit WelratorInterfaceNodeTypes
        /// value.
        /// </summary>
        private void CreateChildRowsForDataNodes([NotNull] IDataNode rootNode, [NotNull] IBrowsable parent)
        {
            var children = rootNode.GetDataNodes();
            var rowFactory = new WelratorElementsRowFactory(View);

            foreach (var node in children)
            {
                if (IsDbVisible(node) || IsValidFolder(node))
                    Add(rowFactory.CreateRow(rootNode, node, parent));
            }
        }

        /// <summary>
        /// Needs the parent to be an OpcUaElementGridRow, because the node type is read from it;
        /// any other parent yields no rows. For example, if FindNodeType returns
        /// CoreObjectElementNode.FolderTypes.TagTable, FindDataNodes filters by that string and
        /// each row is marked TagTable.
        /// </summary>
        private void CreateChildRowsForSoftwareUnits([NotNull] IDataNode rootNode, [NotNull] IBrowsable parent)
        {
            var rowFactory = new WelratorElementsRowFactory(View);
            var gridrow = parent as OpcUaElementGridRow;

            if (gridrow == null)
                return;

            var nodeType = EvaluateNodeType(gridrow);
            var simaticNodeType = EvaulateSimaticNodeType(nodeType);
            // Every row created here carries the same WelratorInterfaceNodeTypes value, derived
            // from the parent row's node type.
            var list = SimaticElementsNodeService.FindDataNodes(rootNode, nodeType);

            foreach (var node in list)
                if (IsDbVisible(node) || IsValidFolder(node))
                    Add(rowFactory.CreateRow(rootNode, node, parent, simaticNodeType));
        }

        /// <summary>
        /// Follows the same steps as CreateChildRowsForSoftwareUnits: parent row type check,
        /// node-type lookup, FindDataNodes, then the visibility-or-folder filter. Only the branch
        /// of CreateChildRows that reaches it differs.
        /// </summary>
        private void CreateChildRowsForMultipleNodes([NotNull] IDataNode rootNode, [NotNull] IBrowsable parent)
        {
            var rowFactory = new WelratorElementsRowFactory(View);
            var gridrow = parent as OpcUaElementGridRow;

            if (gridrow == null)
                return;

            var nodeType = EvaluateNodeType(gridrow);
            var simaticNodeType = EvaulateSimaticNodeType(nodeType);
            var list = SimaticElementsNodeService.FindDataNodes(rootNode, nodeType);
            foreach (var node in list)
                if(IsDbVisible(node) || IsValidFolder(node))
                    Add(rowFactory.CreateRow(rootNode, node, parent, simaticNodeType));
        }

        /// <summary>
        /// Stops early, adding nothing, if the node's ICoreObject is not a tag, the provider gives
        /// no language string or an empty one, the tag has no children in that language, or the
        /// parent is not an OpcUaElementGridRow. The language is asked from the provider as a
        /// service of type string.
        /// </summary>
        private void CreateTagStructure([NotNull] UaDataWelratorElementNode node, [NotNull] IBrowsable parent, [NotNull] ICoreObject rootNode)
        {
            var folder = node.RootFolder;
            var tag = node.GetService<ICoreObject>();
            if (tag.IsTag() == false) return;

            var language = m_ServiceProvider?.GetService<string>();
            if (string.IsNullOrEmpty(language)) return;

            if (!tag.HasTagChildren(language)) return;

            var gridrow = parent as OpcUaElementGridRow;
            if (gridrow == null)
                return;

            var rowFactory = new WelratorElementsRowFactory(View);
            var rootChildren = node.GetDataNodes();
            var nodeType = EvaluateNodeType(gridrow);
            var simaticNodeType = EvaulateSimaticNodeType(nodeType);
            foreach (var current in tag.GetTagsChildren(language))
            {
            }
        }

        private void CreateTagSubFolders([NotNull] IDataNode dataNode, [NotNull] IBrowsable parent, [NotNull] ICoreObject rootNode)
        {
            var rowFactory = new WelratorElementsRowFactory(View);

            // Creates exactly one row of type TagSubFolder for the root folder; the subfolders
            // themselves appear only once that row is expanded.
            Add(rowFactory.CreateTagSubFolder(WelratorInterfaceNodeTypes.TagSubFolder, dataNode, parent, rootNode, parent));
        }

        /// <summary>
        /// Looked up again on each access; it is null when there is no provider or the provider has
        /// no IView, and each row factory keeps the value it got when it was created.
        /// </summary>
        private IView View =>
            m_ServiceProvider?.GetService(typeof(IView)) as IView;

        /// <summary>
        /// The folder types are checked in a fixed order, and any string that matches none of them
        /// maps to DataBlockFolder. For example, an unrecognised type string still produces
        /// DataBlockFolder rows. nodeName must not be null, because Equals is called on it.
        /// </summary>
        private static WelratorInterfaceNodeTypes EvaulateSimaticNodeType(string nodeName)
        {
            if (nodeName.Equals(CoreObjectElementNode.FolderTypes.TagTable)) return WelratorInterfaceNodeTypes.TagTable;
            if (nodeName.Equals(CoreObjectElementNode.FolderTypes.UserConstants)) return WelratorInterfaceNodeTypes.UserConstantsTable;
            if (nodeName.Equals(CoreObjectElementNode.FolderTypes.SystemConstants)) return WelratorInterfaceNodeTypes.SystemConstantsTable;
            if (nodeName.Equals(CoreObjectElementNode.FolderTypes.ProgramUnit)) return WelratorInterfaceNodeTypes.ProgramUnitFolder;

            return WelratorInterfaceNodeTypes.DataBlockFolder;
        }

        /// <summary>
        /// Turns the row's NodeType into the folder-type string that both FindDataNodes and
        /// EvaulateSimaticNodeType expect.
        /// </summary>
        private static string EvaluateNodeType([NotNull] OpcUaElementGridRow row)
        {
            return SimaticElementsNodeService.FindNodeType(row.NodeType);
        }

        /// <summary>
        /// Lets folder rows through even when DbVisibilityChecker would hide them, so that the
        /// subfolders and program units holding visible blocks stay reachable.
        /// </summary>
        private static bool IsValidFolder(IDataNode node)
        {
            return IsDatablockFolder(node) || IsProgramUnitFolder(node);
        }

        private static bool IsDatablockFolder(IDataNode node)
        {
            var name = (node as UaDataWelratorElementNode)?.ElementNode?.FolderType();
            // A node that is not a UaDataWelratorElementNode, has no element node, or has an empty
            // folder type is never counted as a folder.
            if (string.IsNullOrEmpty(name))
                return false;
            // string.Equals here is an ordinal, case-sensitive comparison, so the folder type must
            // match the constant exactly.
            if (name.Equals(CoreObjectTypes.ProgramBlocksSubFolder))
                return true;

            return false;
        }

        /// <summary>
        /// Follows the same pattern as IsDatablockFolder, but matches only
        /// CoreObjectTypes.ProgramUnit; it has the same false result for non-element nodes and
        /// empty folder types.
        /// </summary>
        private static bool IsProgramUnitFolder(IDataNode node)
        {
            var name = (node as UaDataWelratorElementNode)?.ElementNode?.FolderType();
            if (string.IsNullOrEmpty(name))
                return false;
            if (name.Equals(CoreObjectTypes.ProgramUnit))
                return true;

            return false;
        }

        private static bool IsDbVisible(IDataNode node)
        {
            return DbVisibilityChecker.IsVisible(node);
        }

        /// <summary>
        /// Compared with the element type's full name in the dictionary branch. If the
        /// OpcUaElementGridRow class is renamed or moved, that branch stops matching and those
        /// nodes get no child rows.
        /// </summary>
        private const string s_OpcUaElementGridRow = "Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.DataModel.OpcUaElementGridRow";

        /// <summary>
        /// The only source of the IView and of the language string; it may be null, which the ?.
        /// accesses allow for.
        /// </summary>
        private readonly IServiceProvider m_ServiceProvider;
    }
}
