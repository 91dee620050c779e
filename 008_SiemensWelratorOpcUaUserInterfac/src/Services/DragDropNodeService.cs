/*
 * Turns the data carried by a Windows Forms drag event into OPC UA node lists for drop handling.
 * Every interface method first asks GetDragDropDataProvider for a provider, which wraps
 * GetClipboardFormattables in a try/catch. That method copies the formattables the ClipboardProxy
 * extracts from the event into a new DragDropDataProvider. The methods then Read the provider and
 * filter by row type: client grid rows give ListDataNode and UaDataNode results, and Simatic grid
 * rows give the others. A null provider, caused by missing data or a caught exception, yields null
 * or false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.CommonServices;
using Siemens.Automation.CommonServices.ClipboardService;
using Siemens.Automation.FrameApplication;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.Base.Types;
using Siemens.Welrator.OpcUa.UserInterface.DragDrop;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.DataModel.OpcCommonGrid;
using Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.DataModel;
using Siemens.Welrator.OpcUa.UserInterface.Proxies;

namespace Siemens.Welrator.OpcUa.UserInterface.Services
{
    /// <inheritdoc/>
    internal class DragDropNodeService : IDragDropNodeService
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DragDropNodeService"/> class.
        /// </summary>
        /// <param name="view">The view.</param>
        public DragDropNodeService(IView view)
        {
            // The view may not offer an IWorkingContext, and then dlcManager stays null and is
            // passed on as null.
            IDlcManager dlcManager = (view.GetService(typeof(IWorkingContext)) as IWorkingContext)?.DlcManager;
            m_ClipboardProxy = new ClipboardProxy(view);
            m_TagService = new TagServiceProxy(dlcManager);
        }

        ///<inheritdoc/>
        bool IDragDropNodeService.HasNodesToDrop(DragEventArgs args)
        {
            // A failure while reading the drag data becomes a null provider, and the error text is
            // discarded here as in every caller.
            DragDropDataProvider dataProvider = GetDragDropDataProvider(args, out string _);
            List<object> transferrableObjects = dataProvider?.Read();
            // A null provider or read result makes the lifted comparison null > 0, which is false,
            // so this returns false instead of throwing.
            return transferrableObjects?.Count > 0;
        }

        /// <inheritdoc/>
        List<ListDataNode> IDragDropNodeService.GetListDataNodes(DragEventArgs args)
        {
            DragDropDataProvider dataProvider = GetDragDropDataProvider(args, out string _);
            // Rows flagged IsEmptyRow are skipped, and a DataNode is kept only when it is a
            // ListDataNode. The result is null when no provider was obtained, otherwise a list
            // that may be empty.
            return (dataProvider?.Read())?.OfType<OpcUaCommonGridRow>()
                                         .Where(r => !r.IsEmptyRow)
                                         .Select(r => r.DataNode)
                                         .OfType<ListDataNode>()
                                         .ToList();
        }

        /// <inheritdoc/>
        List<UaDataSimaticNode> IDragDropNodeService.GetListUaDataNodes(DragEventArgs args)
        {
            DragDropDataProvider dataProvider = GetDragDropDataProvider(args, out string _);
            // Only Simatic grid rows are considered; client rows and other objects in the drag
            // data are ignored.
            IEnumerable<OpcUaSimaticGridRow> nodes = (dataProvider?.Read())?.OfType<OpcUaSimaticGridRow>();
            // Null here means the provider or its read result was null, which callers can tell
            // apart from an empty list of matches.
            if (nodes is null)
            {
                return null;
            }

            var list = new List<UaDataSimaticNode>();
            foreach (OpcUaSimaticGridRow opcUaSimaticGridRow in nodes)
            {
                // Rows whose DataNode is not a UaDataSimaticNode are skipped silently.
                if (opcUaSimaticGridRow.DataNode is UaDataSimaticNode node)
                {
                    list.Add(node);
                }
            }

            return list;
        }

        /// <inheritdoc/>
        List<ListDataNode> IDragDropNodeService.GetListServerDataNodes(DragEventArgs args)
        {
            DragDropDataProvider dataProvider = GetDragDropDataProvider(args, out string _);
            IEnumerable<OpcUaSimaticGridRow> nodes = (dataProvider?.Read())?.OfType<OpcUaSimaticGridRow>();
            if (nodes is null)
            {
                return null;
            }

            var list = new List<ListDataNode>();
            foreach (OpcUaSimaticGridRow opcUaSimaticGridRow in nodes)
            {
                // This uses the same Simatic rows as GetListUaDataNodes, but keeps only the data
                // nodes that are ListDataNode instances.
                if (opcUaSimaticGridRow.DataNode is ListDataNode node)
                {
                    list.Add(node);
                }
            }

            return list;
        }

        /// <inheritdoc/>
        List<UaDataNode> IDragDropNodeService.GetNodes(DragEventArgs args)
        {
            DragDropDataProvider dataProvider = GetDragDropDataProvider(args, out string _);

            List<object> transferrableObjects = dataProvider?.Read();
            if (transferrableObjects is null)
            {
                return null;
            }

            // For each non-empty client row with an IUaDataNode, this builds a new UaDataNode from
            // its node set and instance. The as-casts leave either argument null when the source
            // is not a UaNodeSet or UaInstance, and that null is passed to the constructor.
            return transferrableObjects.OfType<OpcUaCommonGridRow>()
                                       .Where(r => !r.IsEmptyRow)
                                       .Select(r => r.DataNode)
                                       .OfType<IUaDataNode>()
                                       .Select(dataNode => new { dataNode, uaNodeSet = dataNode.UaNodeSet as UaNodeSet })
                                       .Select(t => new { t.dataNode, t.uaNodeSet, uaInstance = t.dataNode.UaInstance as UaInstance })
                                       .Select(t => new UaDataNode(t.uaNodeSet, t.uaInstance))
                                       .ToList();
        }

        /// <summary>
        /// Retrieves the clipboard formattables from the environment.
        /// </summary>
        /// <param name="args">the drag event arguments.</param>
        /// <returns>A <see cref="DragDropDataProvider"/> or null.</returns>
        private DragDropDataProvider GetClipboardFormattables(DragEventArgs args)
        {
            // A null result means nothing usable was found in the event, and it is passed up as a
            // null provider.
            IEnumerable<IClipboardFormattable> clipboardObjects = m_ClipboardProxy.GetData(args);
            if (clipboardObjects is null)
            {
                return null;
            }

            // Each call copies the formattables into a fresh provider, so the drag data is read
            // again every time and nothing is cached.
            var dataProvider = new DragDropDataProvider();
            foreach (IClipboardFormattable formattable in clipboardObjects)
            {
                dataProvider.Add(formattable);
            }
            return dataProvider;
        }

        /// <summary>
        /// Retrieves the clipboard formattables from the environment.
        /// </summary>
        /// <param name="args">the drag event arguments.</param>
        /// <param name="errMessage">the error message.</param>
        /// <returns>A <see cref="DragDropDataProvider"/> or null.</returns>
        private DragDropDataProvider GetDragDropDataProvider(DragEventArgs args, out string errMessage)
        {
            try
            {
                // errMessage is an out parameter and must be set on both paths; an empty string
                // means success.
                errMessage = string.Empty;
                return GetClipboardFormattables(args);
            }
            catch (Exception ex)
            {
                // Any exception from the clipboard proxy or the provider is caught here, so drag
                // handlers never see it and only its message is kept.
                errMessage = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// The tag service.
        /// </summary>
        private readonly TagServiceProxy m_TagService;

        /// <summary>
        /// The proxy used to access the clipboard.
        /// </summary>
        private readonly ClipboardProxy m_ClipboardProxy;
    }
}
