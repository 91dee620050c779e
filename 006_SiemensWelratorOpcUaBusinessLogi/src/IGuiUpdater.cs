/*
 * UI-side callbacks, passed for example to ICopyPasteListNodeService.InsertNodes. They show
 * feedback and return the user's choice, refresh panels, and insert or write list content at a
 * start index. They also give a command's undo description and rebuild the grid.
 */
using System.Collections.Generic;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.CommonServices;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;

namespace Siemens.Welrator.OpcUa.BusinessLogic
{
  internal interface IGuiUpdater
  {
    IFeedbackResult ShowFeedback(IFeedbackParameters feedFeedbackParameters);
    void UpdatePanels(IInterfaceListHandler handler, IDataNode dataNode);
    void UpdateReaderWriterPanel(IReadOnlyList<ListDataNode> nodeList, int startIndex);
    MultiLanguageString UndoDescription(ICommand command);
    void InsertContent(object newNodeList, int startIndex);
    /// <summary>
    /// Overload that also takes the IBrowsable target for the insert.
    /// </summary>
    void InsertContent(IBrowsable browsable, object newNodeList, int startIndex);
    void WriteContent(IInterfaceListHandler handler);
    void WriteContent(IReadOnlyCollection<ListDataNode> listDataNodes);
    void RebuildGrid();
  }
}
