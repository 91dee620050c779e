/*
 * Builds IElementNode tree nodes from model objects, choosing the wrapper class from the runtime
 * type of the object passed in. The general Create overloads test the object in a fixed order:
 * core object first, then structure item (including members that carry one), then plain member.
 * They return null when nothing matches, so callers must handle a null result. The private type
 * tests and GetStructureItem are shared by those overloads. CreateStructureItemNode is a direct
 * path for a structure item, or for a core object that offers one as a service.
 */
using System.Diagnostics.CodeAnalysis;
using JetBrains.Annotations;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.DomainServices.StructureProvider;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.PlcLanguages.Public.BlockInterface;

namespace Siemens.Welrator.OpcUa.BusinessLogic
{
    /// <summary>
    /// Create new instance of <see cref="IElementNode"/>.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling",
        Justification = "The responsibility of this class is to create instances of IDisplayNode.")]
    internal class ElementNodeFactory
    {
        /// <summary>
        /// Always returns a new StructureItemElementNode wrapping the given item, with no type
        /// tests.
        /// </summary>
        public static IElementNode CreateStructureItemNode(
            [NotNull] IStructureItem node,
            [NotNull] object parentNode,
            [NotNull] ICoreObject rootNode,
            [NotNull] string configurationObjectId,
            [NotNull] IServiceFactory serviceFactory)
        {
            return new Nodes.StructureItemElementNode(node, parentNode, rootNode, configurationObjectId, serviceFactory);
        }

        [CanBeNull]
        public static IElementNode CreateStructureItemNode(
            [NotNull] ICoreObject node,
            [NotNull] object parentNode,
            [NotNull] ICoreObject rootNode,
            [NotNull] string configurationObjectId,
            [NotNull] IServiceFactory serviceFactory)
        {
            // The core object itself is not wrapped, only the IStructureItem service it provides;
            // a core object without that service yields null.
            var structureItem = node.GetService<IStructureItem>();
            if (structureItem == null)
            {
                return null;
            }

            return new Nodes.StructureItemElementNode(structureItem, parentNode, rootNode, configurationObjectId, serviceFactory);
        }

        /// <summary>
        /// Dispatches like the five-argument overload, but the two argument flags reach only
        /// StructureItemElementNode; core-object and member nodes are built without them.
        /// </summary>
        [CanBeNull]
        public static IElementNode Create(
            [NotNull] object node,
            [NotNull] object parentNode,
            [NotNull] ICoreObject rootNode,
            [NotNull] string configurationObjectId,
            [NotNull] IServiceFactory serviceFactory,
            bool isInputArgument,
            bool isOuptutArgument)
        {
            // Core objects are tested first, so an object that is both an ICoreObject and a
            // structure item or member becomes a CoreObjectElementNode.
            if (IsCoreObjectNode(node))
            {
                var nodeCast = node as ICoreObject;
                if (nodeCast == null)
                {
                    return null;
                }

                return new Nodes.CoreObjectElementNode(nodeCast, parentNode, rootNode, configurationObjectId, serviceFactory);
            }

            // A member takes this branch only when it is not an OPC UA method and has a structure
            // item; the node then wraps the member's structure item, not the member itself.
            if (IsStructureItemNode(node))
            {
                var structureItem = GetStructureItem(node);

                if (structureItem == null)
                {
                    return null;
                }

                return new Nodes.StructureItemElementNode(structureItem, parentNode, rootNode, configurationObjectId, serviceFactory, isInputArgument, isOuptutArgument);
            }

            // Reached by members that are OPC UA methods or have no structure item; the member's
            // Name is passed as the node name.
            if (IsIMember(node))
            {
                var nodeCast = node as IMember;
                if (nodeCast == null)
                {
                    return null;
                }

                return new Nodes.MemberElementNode(nodeCast, parentNode, rootNode, configurationObjectId, serviceFactory, nodeCast.Name);
            }
            return null;
        }

        [CanBeNull]
        public static IElementNode Create(
            [NotNull] object node,
            [NotNull] object parentNode,
            [NotNull] ICoreObject rootNode,
            [NotNull] string configurationObjectId,
            [NotNull] IServiceFactory serviceFactory)
        {
            if (IsCoreObjectNode(node))
            {
                var nodeCast = node as ICoreObject;
                if (nodeCast == null)
                {
                    return null;
                }

                return new Nodes.CoreObjectElementNode(nodeCast, parentNode, rootNode, configurationObjectId, serviceFactory);
            }

            if (IsStructureItemNode(node))
            {
                var structureItem = GetStructureItem(node);

                if (structureItem == null)
                {
                    return null;
                }

                return new Nodes.StructureItemElementNode(structureItem, parentNode, rootNode, configurationObjectId, serviceFactory);
            }

            if (IsIMember(node))
            {
                var nodeCast = node as IMember;
                if (nodeCast == null)
                {
                    return null;
                }

                return new Nodes.MemberElementNode(nodeCast, parentNode, rootNode, configurationObjectId, serviceFactory, nodeCast.Name);
            }
            return null;
        }

        /// <summary>
        /// Builds nodes without a parent object and passes localData to the node instead; only core
        /// objects and structure items are handled here.
        /// </summary>
        [CanBeNull]
        public static IElementNode Create(
            [NotNull] object node,
            [NotNull] ICoreObject rootNode,
            [NotNull] string configurationObjectId,
            [NotNull] IServiceFactory serviceFactory,
            [NotNull] MultiLanguageString localData)
        {
            if (IsCoreObjectNode(node))
            {
                var nodeCast = node as ICoreObject;
                if (nodeCast == null)
                {
                    return null;
                }

                return new Nodes.CoreObjectElementNode(nodeCast, rootNode, configurationObjectId, serviceFactory, localData);
            }

            if (IsStructureItemNode(node))
            {
                // A member that is not itself an IStructureItem yields null here, even when it has
                // a structure item, because this overload casts directly instead of calling
                // GetStructureItem.
                var nodeCast = node as IStructureItem;
                if (nodeCast == null)
                {
                    return null;
                }

                return new Nodes.StructureItemElementNode(nodeCast, rootNode, configurationObjectId, serviceFactory, localData);
            }

            return null;
        }

        /// <summary>
        /// Wraps a browsable node together with its data node, the parent's data node and an image;
        /// because node is typed IBrowsable, the type test fails only for a null node, which yields
        /// null.
        /// </summary>
        [CanBeNull]
        public static IElementNode Create(
            [NotNull] IBrowsable node,
            [NotNull] ICoreObject rootNode,
            [NotNull] IBrowsable parent,
            [NotNull] IServiceFactory serviceFactory,
            [NotNull] MultiLanguageString localData,
            [NotNull] IDataNode dataNode,
            [NotNull] IDataNode dataNodeParent,
            [NotNull] string configurationObjectId,
            ImageResource imageResource)
        {
            if (IsBrowsableNode(node))
            {
                return new Nodes.BrowsableElementNode(node, rootNode, parent, dataNode, dataNodeParent, serviceFactory, localData, configurationObjectId, imageResource);
            }
            return null;
        }

        private static bool IsIMember(object node)
        {
            return node is IMember;
        }

        [CanBeNull]
        private static IStructureItem GetStructureItem(object node)
        {
            var structureItem = node as IStructureItem;
            if (structureItem != null)
            {
                return structureItem;
            }

            return (node is IMember ? (node as IMember).GetStructureItem() : null);
        }

        /// <summary>
        /// Decides whether Create takes the structure-item branch. The member test runs before the
        /// plain IStructureItem test, so for an object that is both, the member rules win: an OPC
        /// UA method gives false and falls through to the member branch.
        /// </summary>
        private static bool IsStructureItemNode(object node)
        {
            var nodeIsStructureItem = node is IStructureItem;
            if (node is IMember)
            {
                var member = node as IMember;
                if (member.IsOpcUaMethod())
                {
                    return false;
                }
                return member.HasStructureItem();
            }

            return nodeIsStructureItem;
        }

        private static bool IsCoreObjectNode(object node)
        {
            return node is ICoreObject;
        }

        private static bool IsBrowsableNode(object node)
        {
            return node is IBrowsable;
        }
    }
}
