/*
 * Grid model for the server interface view, with OpcUaSimaticGridRow rows and a
 * SimaticGridCollection. It answers IView with its host, forwards ISimaticConsistencyCheckService
 * to the host, and sends other service requests to the base grid. Rows get the domain logic found
 * through the host and report their own children, except proxy rows, which are shown with no
 * children.
 */
using System;
using JetBrains.Annotations;
using Siemens.Automation.FrameApplication;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.Controller;
using Siemens.Welrator.OpcUa.UserInterface.Editors.Common.BrowsableGrid.DataModel.Collection;
using Siemens.Welrator.OpcUa.UserInterface.Editors.Common.BrowsableGrid.DataModel.Grid;
using Siemens.Welrator.OpcUa.UserInterface.Services;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.DataModel
{
    /// <summary>
    /// <para>The view of the SimaticInterfaceEditor. (Simatic Interface editor may create several views)</para>
    /// </summary>

    internal class OpcUaSimaticGrid : CommonStandardGrid<OpcUaSimaticGridRow>
    {
        public OpcUaSimaticGrid(IView host)
        {
            m_Host = host;
            Initialzation();
        }

        /// <summary>
        /// The explicit cast throws if the host does not implement IServiceProvider; the ?. only
        /// covers a null host, in which case the consistency service comes back null.
        /// </summary>
        public override object GetService(Type serviceType)
        {
            if (serviceType == typeof(IView))
                return m_Host;

            if (serviceType == typeof(ISimaticConsistencyCheckService))
                return ((IServiceProvider)m_Host)?.GetService(typeof(ISimaticConsistencyCheckService));

            return base.GetService(serviceType);
        }

        public override Siemens.Automation.Basics.Browsing.IBrowsableCollection CreateBrowsableCollection()
        {
            return new SimaticGridCollection(this);
        }

        /// <summary>
        /// Proxy rows always report no children, and a parent that is not an OpcUaSimaticGridRow
        /// counts as childless, so the grid shows no expander for either.
        /// </summary>
        protected override bool HasGridChildren(Siemens.Automation.Basics.Browsing.IBrowsable parent)
        {
            if (IsRowProxy(parent))
                return false;

            return (parent as OpcUaSimaticGridRow)?.HasChildren(parent) ?? false;
        }

        /// <summary>
        /// Same lookup as the element grid: the host must be an IServiceProvider, and the domain
        /// logic is null unless it is a SimaticInterfaceEditorDomainLogic. Each row gets its own
        /// renderer and false as its last argument.
        /// </summary>
        public override Siemens.Automation.Basics.Browsing.IBrowsable CreateBrowsableRow(IDataNode node, Siemens.Automation.Basics.Browsing.IBrowsable browsable)
        {
            var simaticInterfaceService = ((IServiceProvider)m_Host).GetService(typeof(IWelratorInterfaceEditorDomainLogic))
                as SimaticInterfaceEditorDomainLogic;

            return new OpcUaSimaticGridRow(node, browsable, new ServerClipboardRenderer(), simaticInterfaceService, false);
        }

        private readonly IView m_Host;
    }
}
