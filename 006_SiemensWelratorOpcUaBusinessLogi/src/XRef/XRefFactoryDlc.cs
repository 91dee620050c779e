/*
 * Registers the OPC UA cross-reference supports. CreateXRefSupports hands out one server interface
 * support and one list data node support. PostAttach loads the OPC UA service DLC by name and
 * keeps its service factory.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.CoreContainers;
using Siemens.Automation.ObjectFrame.Extensions;
using Siemens.Automation.ObjectFrame.Helper;
using Siemens.Automation.ObjectFrame.Mediators;
using Siemens.Automation.ObjectFrame.Meta;
using Siemens.Automation.ObjectFrame.Strategy;
using Siemens.Automation.CommonServices.Library.Interfaces.Messaging;
using Siemens.Automation.XRef.ExtensionContract.XRefSupport;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;



namespace Siemens.Welrator.OpcUa.BusinessLogic.XRef
{
    internal class XRefFactoryDlc : DlcBase, IXRefSupportFactory
    {
        #region Private Fields
        private IServiceFactory m_ServiceFactory;
        #endregion Private Fields

        #region IXRefSupportFactory Members

        public IEnumerable<IXRefSupport> CreateXRefSupports()
        {
            // This is an iterator body, so new support objects are created on every enumeration.
            // Both get null when there is no working context or DLC manager.
            yield return new ServerInterfaceClass(WorkingContext?.DlcManager);
            yield return new ListDataNodeClass(WorkingContext?.DlcManager);
        }

        protected override void PostAttach()
        {
            var dlcManager = WorkingContext?.DlcManager;
            // Without a DLC manager the method returns before base.PostAttach runs.
            if (dlcManager == null) return;

            var opcUaService =
                dlcManager.Load("Siemens.Welrator.OpcUa.BusinessLogic.Base.OpcUaServiceDlc") as
                    IOpcUaService;

            // Stays null if the DLC cannot be loaded or does not implement IOpcUaService.
            m_ServiceFactory = opcUaService?.ServiceFactory;

            base.PostAttach();
        }
        #endregion IXRefSupportFactory Members
    }
}
