/*
 * Implements IGuiUpdater by forwarding each interface member, with its arguments unchanged, to one
 * delegate stored at construction. Any delegate may be null; in that case void members do nothing,
 * and ShowFeedback and UndoDescription return null. The mapping from member to delegate is fixed
 * once the constructor has run, because every field is readonly.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.CommonServices;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;

namespace Siemens.Welrator.OpcUa.BusinessLogic
{
    internal class GuiUpdater: IGuiUpdater
    {
        private readonly Func<IFeedbackParameters, IFeedbackResult> m_ShowFeedback;
        private readonly Action<IInterfaceListHandler, IDataNode> m_UpdatePanels;
        private readonly Action<IReadOnlyList<ListDataNode>, int> m_UpdateReaderWriterPanel;
        private readonly Func<ICommand, MultiLanguageString> m_UndoDescription;
        private readonly Action<object, int> m_InsertContent;
        private readonly Action<IBrowsable, object, int> m_InsertContent2;
        private readonly Action<IInterfaceListHandler> m_WriteContent;
        private readonly Action<IReadOnlyCollection<ListDataNode>> m_WriteListDataNodes;
        private readonly Action m_RefreshGui;
        
        /// <summary>
        /// Arguments are stored in order with no null checks. The two InsertContent overloads map
        /// to insertContent and insertContent2 respectively.
        /// </summary>
        public GuiUpdater(Func<IFeedbackParameters, IFeedbackResult> showFeedback, Action<IInterfaceListHandler, IDataNode> updatePanels, Action<IReadOnlyList<ListDataNode>, int> updateReaderWriterPanel, 
            Func<ICommand, MultiLanguageString> undoDescription, Action<object, int> insertContent, Action<IBrowsable, object, int> insertContent2, Action<IInterfaceListHandler> writeContent, 
            Action<IReadOnlyCollection<ListDataNode>> writeListDataNodes, Action refreshGui)
        {
            m_ShowFeedback = showFeedback;
            m_UpdatePanels = updatePanels;
            m_UpdateReaderWriterPanel = updateReaderWriterPanel;
            m_UndoDescription = undoDescription;
            m_InsertContent = insertContent;
            m_InsertContent2 = insertContent2;
            m_WriteContent = writeContent;
            m_WriteListDataNodes = writeListDataNodes;
            m_RefreshGui = refreshGui;
        }

        /// <summary>
        /// Members are implemented explicitly, so they can be called only through an IGuiUpdater
        /// reference, not on a GuiUpdater variable.
        /// </summary>
        IFeedbackResult IGuiUpdater.ShowFeedback(IFeedbackParameters feedFeedbackParameters)
        {
            return m_ShowFeedback?.Invoke(feedFeedbackParameters);
        }

        void IGuiUpdater.UpdatePanels(IInterfaceListHandler handler, IDataNode dataNode)
        {
            m_UpdatePanels?.Invoke(handler, dataNode);
        }

        void IGuiUpdater.UpdateReaderWriterPanel(IReadOnlyList<ListDataNode> nodeList, int startIndex)
        {
            m_UpdateReaderWriterPanel?.Invoke(nodeList, startIndex);
        }

        MultiLanguageString IGuiUpdater.UndoDescription(ICommand command)
        {
            return m_UndoDescription?.Invoke(command);
        }

        void IGuiUpdater.InsertContent(object handler, int startIndex)
        {
            m_InsertContent?.Invoke(handler, startIndex);
        }

        void IGuiUpdater.InsertContent(IBrowsable browsable, object handler, int startIndex)
        {
            m_InsertContent2?.Invoke(browsable, handler, startIndex);
        }

        void IGuiUpdater.WriteContent(IInterfaceListHandler handler)
        {
            m_WriteContent?.Invoke(handler);
        }

        /// <summary>
        /// This WriteContent overload is served by the writeListDataNodes delegate, separate from
        /// the handler-based overload above.
        /// </summary>
        void IGuiUpdater.WriteContent(IReadOnlyCollection<ListDataNode> listDataNodes)
        {
            m_WriteListDataNodes?.Invoke(listDataNodes);
        }

        /// <summary>
        /// RebuildGrid has no delegate of its own name; it runs the refreshGui action.
        /// </summary>
        void IGuiUpdater.RebuildGrid()
        {
            m_RefreshGui?.Invoke();
        }
    }
}
