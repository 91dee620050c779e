/*
 * Clipboard source for a single browsable grid row. It reports that the row can be copied but not
 * cut, and that a drag started from it is a move.
 */
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.CommonServices.ClipboardService;
using System.Windows.Forms;
using Siemens.Welrator.OpcUa.Base.Transformation;

namespace Siemens.Welrator.OpcUa.UserInterface.Clipboard
{
   internal class ClipboardSource : IClipboardSource
   {
      /// <summary>
      /// Public mutable field, set only by the constructor here.
      /// </summary>
      public IBrowsable _Row;

      public ClipboardSource(IBrowsable row)
      {
         _Row = row;
      }

      public void ProvideCopyData(IFormatterCache formatterCache, bool byRef)
      {
      }

      public void ProvideCutData(IFormatterCache formatterCache, bool byRef)
      {
      }

      /// <summary>
      /// Every drag from this source is offered as a move, even though CanCut is false.
      /// </summary>
      public DragDropEffects DoBeginDrag(IFormatterCache formatterCache)
      {
         return DragDropEffects.Move;
      }

      public bool CanCut
      {
         get
         {
            return false;
         }
      }

      public bool CanCopy
      {
         get
         {
            return true;
         }
      }
   }
}
