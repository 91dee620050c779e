/*
 * Clipboard object resolver that turns a copied OpcUaElementGridRow into a new OpcUaSimaticGridRow
 * backed by a freshly converted server data node. The conversion uses a service factory that
 * PostAttach obtains from the OPC UA service DLC, so PostAttach has to run before rows are
 * resolved. Only the in-memory ResolveObject overload produces a result.
 */
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices.ClipboardService;
using Siemens.Welrator.OpcUa.BusinessLogic;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.DataModel;
using System;
using System.Xml;

namespace Siemens.Welrator.OpcUa.UserInterface.Services
{
    internal class SimaticRowClipboardResolverServiceDlc : Siemens.Welrator.HwConfiguration.Basics.Basics.DlcBase, IObjectResolver
    {
        public static string DlcId => "Siemens.Welrator.OpcUa.UserInterface.Services.SimaticRowClipboardResolverServiceDlc";

        private const string s_OpcUaService = "Siemens.Welrator.OpcUa.BusinessLogic.Base.OpcUaServiceDlc";

        /// <summary>
        /// Set only in PostAttach; it stays null if the DLC manager or the OPC UA service is
        /// unavailable, and is then passed as null to the node conversion.
        /// </summary>
        private IServiceFactory m_ServiceFactory;

        public object ResolveObject(IWorkingContext workingContext,
            XmlReader objectDescription,
            IClipboardTypeDescriptor clipboardType)
        {
            // Always null, so resolving from an XML description produces nothing.
            return null;
        }

        public object ResolveObject(IWorkingContext workingContext,
            IClipboardFormattable sourceObject,
            IClipboardTypeDescriptor clipboardType)
        {
            var sourceRow = sourceObject as OpcUaElementGridRow;
            if (sourceRow == null)
                return null;

            // The source row's service provider is handed on to the new row.
            var serviceProvider = sourceRow.GetService<IServiceProvider>();
            var dataNode = CreateUaDataServerNode(sourceObject);
            if (dataNode == null)
                return null;

            // The copy keeps the source row's parent and uses a ClientClipboardRenderer.
            return new OpcUaSimaticGridRow(dataNode, sourceRow.Parent, new ClientClipboardRenderer(), serviceProvider, false);
        }

        public override void PostAttach()
        {
            var dlcManager = WorkingContext.DlcManager;
            if (dlcManager == null)
                return;

            var serviceProvider = dlcManager.Load(s_OpcUaService) as IServiceProvider;
            var opcUaService = serviceProvider?.GetService(typeof(IOpcUaService)) as IOpcUaService;

            if (opcUaService == null)
                return;

            m_ServiceFactory = opcUaService.ServiceFactory;
            // base.PostAttach runs only when the service factory was found; each early return
            // above skips it.
            base.PostAttach();
        }

        public override IDlc Clone(IWorkingContext workingContext)
        {
            return null;
        }

        private UaDataServerNode CreateUaDataServerNode(IClipboardFormattable sourceObject)
        {
            var sourceRow = sourceObject as OpcUaElementGridRow;
            if (sourceRow == null)
                return null;

            // The parent node is null when the parent row is missing, is not an
            // OpcUaElementGridRow, or holds another node type; that null is passed on to the
            // conversion.
            var parentNode = ((sourceRow.Parent as OpcUaElementGridRow)?.DataNode as UaDataWelratorElementNode);
            var uaDataSimaticElementNode = sourceRow.DataNode as UaDataWelratorElementNode;

            if (uaDataSimaticElementNode == null)
                return null;

            var correspondingConfigId = uaDataSimaticElementNode.CorrespondingConfigurationObjectId;

            // The conversion receives the element node's corresponding configuration object id
            // along with the parent and the factory.
            return NodeFactory.ConvertToUaDataNode(uaDataSimaticElementNode, parentNode, m_ServiceFactory, correspondingConfigId);
        }
    }
}
