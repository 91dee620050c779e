/*
 * Resolves core objects by id or GUID and finds the OPC UA configuration folders beneath a target
 * in the object frame. Every folder lookup first goes through GetOpcUaRootFolderInternal, which
 * finds the target's OpcUaFolderData folder; GetFolderBySubtype then picks the client or server
 * folder among that root's children. A missing object at any step yields null, which the next step
 * passes on rather than failing. The public members are explicit implementations of
 * IObjectFrameNavigationService, so they can be reached only through that interface.
 */
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Meta;
using Siemens.Automation.DomainModel;
using Siemens.Automation.XRef.DomainService;
using Siemens.Welrator.OpcUa.BusinessLogic.SoftwareStateService;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services
{
    /// <summary>
    /// Navigator over objects within FrameArchitecture
    /// </summary>
    internal class ObjectFrameNavigationService : IObjectFrameNavigationService
    {
        /// <summary>
        /// All id and GUID lookups go through this context, which is fixed at construction.
        /// </summary>
        private readonly ICoreContext m_CoreContext;

        internal ObjectFrameNavigationService(ICoreContext coreContext)
        {
            m_CoreContext = coreContext;
        }

        IEnumerable<ICoreObject> IObjectFrameNavigationService.GetDataBlocks()
        {
            // Returns null, not an empty sequence.
            return null;
        }

        ICoreObject IObjectFrameNavigationService.LookupCoreObject(string coreObjectId)
        {
            return LookupInstance(coreObjectId);
        }

        ICoreObject IObjectFrameNavigationService.LookupCoreObject(System.Guid coreObjectGuid)
        {
            // If several instances share the GUID, the first one the context returns is used; if
            // none match, the result is null.
            return m_CoreContext.LookupInstanceByGuid(coreObjectGuid).FirstOrDefault();
        }

        /// <summary>
        /// Returns an empty list, not null, when the target id or the client folder cannot be
        /// resolved, whereas GetServerConfigurationObjects returns null in the same cases.
        /// </summary>
        IEnumerable<ICoreObject> IObjectFrameNavigationService.GetClientConfigurationObjects(string targetCoreObjectId)
        {
            List<ICoreObject> clientConfigObjects = new List<ICoreObject>();
            ICoreObject target = LookupInstance(targetCoreObjectId);
            if (target == null)
            {
                return clientConfigObjects;
            }

            ICoreObject clientFolder = GetClientConfigFolder(target);
            if (clientFolder == null)
            {
                return clientConfigObjects;
            }

            // Configuration objects are read through FolderElementData.Children, a different
            // relation from the FolderData.Children used to find the folder itself. They are
            // copied into a new list, so the result is a snapshot.
            foreach (ICoreObject obj in clientFolder.GetLinkedObjects(FolderElementData.Children))
            {
                clientConfigObjects.Add(obj);
            }

            return clientConfigObjects;
        }

        ICoreObject IObjectFrameNavigationService.GetOpcUaRootFolder(ICoreObject target)
        {
            return GetOpcUaRootFolderInternal(target);
        }

        IEnumerable<ICoreObject> IObjectFrameNavigationService.GetServerConfigurationObjects(string targetCoreObjectId)
        {
            // Returns null when the target or the server folder is missing, so callers must check
            // for null before enumerating.
            ICoreObject target = LookupInstance(targetCoreObjectId);
            if (target == null)
            {
                return null;
            }

            ICoreObject serverFolder = GetServerConfigFolder(target);
            if (serverFolder == null)
            {
                return null;
            }

            List<ICoreObject> serverConfigObjects = new List<ICoreObject>();
            foreach (ICoreObject obj in serverFolder.GetLinkedObjects(FolderElementData.Children))
            {
                serverConfigObjects.Add(obj);
            }

            return serverConfigObjects;
        }

        ICoreObject IObjectFrameNavigationService.GetOpcUaServerFolder(ICoreObject target)
        {
            return GetServerConfigFolder(target);
        }

        ICoreObject IObjectFrameNavigationService.LookupServerConfigurationFolder(string parentObjectId)
        {
            ICoreObject parentObject = LookupInstance(parentObjectId);
            if (parentObject == null)
            {
                return null;
            }
            return GetServerConfigFolder(parentObject);
        }

        ICoreObject IObjectFrameNavigationService.GetOpcUaClientFolder(ICoreObject target)
        {
            return GetClientConfigFolder(target);
        }

        ICoreObject IObjectFrameNavigationService.LookupClientConfigurationFolder(string parentObjectId)
        {
            ICoreObject parentObject = LookupInstance(parentObjectId);
            if (parentObject == null)
            {
                return null;
            }
            return GetClientConfigFolder(parentObject);
        }

        private ICoreObject LookupInstance(string coreObjectId)
        {
            // A null or empty id returns null before ObjectId.Parse is reached.
            if (string.IsNullOrEmpty(coreObjectId))
            {
                return null;
            }
            return m_CoreContext.LookupInstance(ObjectId.Parse(coreObjectId));
        }

        /// <summary>
        /// Returns the first child whose subtype equals the given string and ignores any later
        /// matches. A null target or a null collection yields null, which lets the client and
        /// server lookups chain safely past a missing root folder.
        /// </summary>
        private static ICoreObject GetFolderBySubtype(ICoreObject target, RelationId relationId, string subtype)
        {
            if (target == null)
            {
                return null;
            }

            ICoreObjectCollection children = target.GetLinkedObjects(relationId);
            if (children == null)
            {
                return null;
            }

            // Navigate through the collection to find the object with subtype
            foreach (ICoreObject serverFolder in children)
            {
                if (serverFolder.GetSubType().Equals(subtype))
                {
                    return serverFolder;
                }
            }

            return null;
        }

        private ICoreObject GetClientConfigFolder(ICoreObject target)
        {
            const string opcUaClientFolder = "OpcUaClientFolderData";
            // Two-level lookup: the target's OpcUaFolderData root through Folders, then
            // OpcUaClientFolderData through Children. A target with no OPC UA root makes the inner
            // call return null, so this also returns null.
            return GetFolderBySubtype(GetOpcUaRootFolderInternal(target), FolderData.Children, opcUaClientFolder);
        }

        private ICoreObject GetServerConfigFolder(ICoreObject target)
        {
            const string opcUaServerFolder = "OpcUaServerFolderData";
            // Same two-level path as the client lookup, ending at the OpcUaServerFolderData
            // subtype.
            return GetFolderBySubtype(GetOpcUaRootFolderInternal(target), FolderData.Children, opcUaServerFolder);
        }

        private ICoreObject GetProgramBlocksFolder(ICoreObject device)
        {
            using (ICoreObjectCollection folders = device.GetLinkedObjects(FolderParentData.Folders))
            {
                foreach (ICoreObject folder in folders)
                {
                    if (folder.GetAttributeSet(typeof(ICoreAttributes)) is ICoreAttributes attributeSet && attributeSet.Subtype.StartsWith("ProgramBlocksFolder"))
                    {
                        return folder;
                    }
                }
            }
            return null;
        }

        private ICoreObject GetOpcUaRootFolderInternal(ICoreObject target)
        {
            const string opcUaFolder = "OpcUaFolderData";
            // The root is found through the target's FolderParentData.Folders relation, while the
            // client and server folders below it are found through FolderData.Children.
            return GetFolderBySubtype(target, FolderParentData.Folders, opcUaFolder);
        }
    }
}
