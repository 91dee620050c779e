/*
 * Grid model whose rows are OpcUaElementGridRow instances; each one is given the editor's domain
 * logic, which is looked up from the host view when the row is created.
 */
using System;
using JetBrains.Annotations;
using Siemens.Automation.FrameApplication;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.UserInterface.Editors.Common.BrowsableGrid.DataModel.Collection;
using Siemens.Welrator.OpcUa.UserInterface.Editors.Common.BrowsableGrid.DataModel.Grid;
using Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.Controller;
using Siemens.Welrator.OpcUa.UserInterface.Services;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.DataModel
{
    /// <summary>
    /// <para>The view of the SimaticInterfaceEditor. (Simatic Interface editor may create several views)</para>
    /// </summary>

    internal class OpcUaElementsGrid : CommonStandardGrid<OpcUaElementGridRow>
    {
        public OpcUaElementsGrid(IView host)
        {
            m_Host = host;
            Initialzation();
        }

        public override Siemens.Automation.Basics.Browsing.IBrowsableCollection CreateBrowsableCollection()
        {
            return new CommonGridCollection(this);
        }

        /// <summary>
        /// The host must implement IServiceProvider or the cast throws. The as-cast gives the row
        /// null domain logic when the service is missing or is another
        /// IWelratorInterfaceEditorDomainLogic implementation. Each row gets its own
        /// ServerClipboardRenderer.
        /// </summary>
        public override Siemens.Automation.Basics.Browsing.IBrowsable CreateBrowsableRow([NotNull] IDataNode node, [NotNull] Siemens.Automation.Basics.Browsing.IBrowsable browsable)
        {
            var simaticInterfaceService = ((IServiceProvider) m_Host).GetService(typeof(IWelratorInterfaceEditorDomainLogic)) 
                as SimaticInterfaceEditorDomainLogic;

            return new OpcUaElementGridRow(node, browsable, new ServerClipboardRenderer(), simaticInterfaceService);
        }

        private readonly IView m_Host;
    }
}
