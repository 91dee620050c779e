/*
 * Fills the server interface grid from the interface list stored for the view, while a progress
 * window is shown. The list is read through the view's IServerInterfaceService, and the common
 * grid is cleared and rebuilt with one row per data node. Then the node set of the first
 * UaDataNode is registered with the node database service, under the client configuration object
 * id that the view supplies as its string service.
 */
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Extensions;
using static Siemens.Automation.CommonServices.ProgressService;
using Siemens.Welrator.OpcUa.Base.Types;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.DataModel.OpcCommonGrid;
using Siemens.Welrator.OpcUa.UserInterface.ProgressWindow;
using Siemens.Welrator.OpcUa.UserInterface.Services;
using Siemens.Welrator.OpcUa.UserInterface.Utilities;
using Siemens.Automation.FrameApplication;
using ProgressWindowResources = Siemens.Welrator.OpcUa.Resources.ProgressWindow;

namespace Siemens.Welrator.OpcUa.UserInterface.Proxies
{
    internal class ServerInterfaceDataLoaderProxy
    {
        private readonly IView m_View;
        private readonly ModelChangeProxy m_ModelChangeProxy;

        public ServerInterfaceDataLoaderProxy(IView view)
        {
            m_View = view;
            m_ModelChangeProxy = new ModelChangeProxy(m_View);
        }

        public bool LoadExistingOpcUaDescription()
        {
            IWorkingContext workingContext = m_View.GetService(typeof(IWorkingContext)) as IWorkingContext;
            // The using block disposes the progress window on every return path, including the
            // early return for a missing list.
            using (ProgressWindow.ProgressWindow progressWindow = new ProgressWindow.ProgressWindow())
            {
                progressWindow.Init(workingContext, MultiLingual.Load(() => ProgressWindowResources.ImportCaption), MultiLingual.Load(() => ProgressWindowResources.DescriptionImportText), MultiLingual.Load(() => ProgressWindowResources.ImportProgressText));
                progressWindow.Begin();
                IInterfaceListHandler interfaceListHandler = m_View.GetService<IServerInterfaceService>().ReadInterfacelist();
                // A null interface list still counts as success, and the grid is left as it was.
                if(interfaceListHandler == null)
                {
                    return true;
                }
                IEnumerable<IDataNode> listNodes = interfaceListHandler.GetListNodes().OfType<IDataNode>();
                CreateNodes(listNodes);
                if (listNodes != null)
                {
                    foreach (IDataNode item in listNodes)
                    {
                        if (item is UaDataNode uaDataNode)
                        {
                            AddDatabase(uaDataNode.UaNodeSet as UaNodeSet);
                            break;
                        }
                    }
                }
            }
            // Always reports success; failures inside the calls above surface only as exceptions.
            return true;
        }

        private void CreateNodes(IEnumerable<IDataNode> listNodes)
        {
            // When the model's server interface browsable is not an OpcUaCommonGrid, nothing is
            // cleared or inserted.
            if (!(m_ModelChangeProxy.ServerInterfaceBrowsable is OpcUaCommonGrid opcUaCommonGrid))
            {
                return;
            }
            opcUaCommonGrid.Clear();
            int rowIndex = 0;
            foreach (IDataNode item in listNodes)
            {
                // rowIndex keeps the list order: three nodes are inserted at positions 0, 1 and 2,
                // each with its own clipboard renderer.
                opcUaCommonGrid.Insert(rowIndex, new OpcUaCommonGridRow(item, opcUaCommonGrid, new ClientClipboardRenderer()));
                rowIndex++;
            }
            // Refreshed once, after all inserts, not once per row.
            opcUaCommonGrid.Refresh();
        }

        /// <summary>
        /// The id is obtained by asking the view for a service of type string.
        /// </summary>
        private string ClientConfigurationObjectId => m_View.GetService(typeof(string)) as string;

        private void AddDatabase(UaNodeSet nodeDb)
        {
            // Each null-conditional step makes this do nothing when the view or the node database
            // service is missing.
            m_View?.GetService<INodeDatabaseService>()?.Add(ClientConfigurationObjectId, nodeDb);
        }
    }
}
