using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Lang.PLInterface;
using Siemens.Welrator.Lang.PLInterface.Migration;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.Wrapper.Spl;
using System.Collections.Generic;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services
{
    /// <summary>
    /// Keeps the links from interface lists to user-defined types, including the links marked for
    /// removal.
    /// </summary>
    internal interface IUdtLinkManagerService
    {
        void HandleUdtLinkNotification(IUdtLinkNotification notification);

        /// <summary>
        /// List of UDT links to ueser-defined types
        /// </summary>
        List<UdtLink> UdtLinks { get; set; }

        /// <summary>
        /// List of UDT links to ueser-defined types that are marked for removing
        /// </summary>
        List<UdtLink> LinksToRemove { get; set; }

        void SaveLinksForDownload();

        void SaveLinksToExpando();

        void RestoreLinks();

        /// <summary>
        /// Returns the linked user-defined type and also hands back the link that matched through
        /// the out parameter.
        /// </summary>
        ICoreObject FindLinkedUdt(IInterfaceListHandler listHandler, ListDataNode node, out UdtLink matchingLink);

        /// <summary>
        /// The list of types is optional and defaults to null, so callers may call this with no
        /// argument.
        /// </summary>
        void UpdateLinks(List<ICoreObject> udts = null);
    }
}
