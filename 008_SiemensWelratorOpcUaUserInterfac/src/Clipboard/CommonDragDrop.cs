/*
 * Extends the shared paste logic with drop handling for the grid. A drop first reads every object
 * from the independent formatter in the drag data. If that yields nothing, it falls back to the
 * selected objects on the utility's clipboard formatter. Either list is then converted by a
 * DataService built from the grid's working context.
 */
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices.ClipboardService;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Welrator.OpcUa.UserInterface.BrowsableGrid;
using Siemens.Welrator.OpcUa.UserInterface.Services;
using System.Windows.Forms;

namespace Siemens.Welrator.OpcUa.UserInterface.Clipboard
{
   internal class CommonDragDrop : CommonPaste
   {
      public CommonDragDrop(IGrid grid,
                            IBrowsableExtension browsableFinder,
                            bool isCutOperation,
                            bool isSourceAndDestinationEqual)
         : base(grid, browsableFinder, isCutOperation, isSourceAndDestinationEqual)
      {
      }

      /// <summary>
      /// The out value stays null when the grid has no working context or when neither source
      /// yields a list. A non-null but empty list from the drag data still takes the first branch,
      /// so the fallback is skipped.
      /// </summary>
      public virtual void ObjectsToDrop(IClipboardUtility utility, DragEventArgs args, out object commandReturnValue)
      {
         commandReturnValue = null;

         // The grid must also be an IServiceProvider that offers IWorkingContext, otherwise the
         // drop yields null.
         IWorkingContext context = (m_Grid as System.IServiceProvider)?.GetService(typeof(IWorkingContext)) as IWorkingContext;
         if (context == null)
         {
            return;
         }

         DataService serv = new DataService(context);

         // Uses MatchAll on a formatter cache built from the drag data itself.
         ITargetClipboardObjectList objectsOnClipboard = GetDataFromIndependentFormatter(utility, args.Data);

         if (objectsOnClipboard != null)
         {
            commandReturnValue = serv.GetData(objectsOnClipboard);
            return;
         }

         // Fallback that reads the utility's own formatter with MatchSelected.
         ITargetClipboardObjectList dragBrowsables = GetDataFromClipboardFormatter(utility, args.Data);

         if (dragBrowsables != null)
         {
            commandReturnValue = serv.GetData(dragBrowsables);
         }
      }
   }
}
