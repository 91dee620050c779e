/*
 * CanPaste checks data and returns FeedbackArgs through an out parameter; InsertNodes places the
 * data's nodes from a start index using an IGuiUpdater.
 */
using Siemens.Welrator.OpcUa.BusinessLogic.Feedback;

namespace Siemens.Welrator.OpcUa.BusinessLogic
{
  internal interface ICopyPasteListNodeService
  {
    bool CanPaste(object data, out FeedbackArgs errorMessage);
    void InsertNodes(object data, int inStartIndex, IGuiUpdater guiUpdater);
  }
}
