/*
 * Base class for grid paste and drop handling. It keeps the target grid, the cut and same-source
 * flags, the browsable extension, and a PasteHelper built for the same grid. Its helpers read
 * clipboard objects through an IIndependentFormatter, either from the utility or from a formatter
 * cache. They return null whenever the formatter is missing or has no type descriptors. Public
 * checks such as HasObjects and HasCorrectType, and ObjectsToPaste, build on those helpers. The
 * grid's selection must consist only of complete rows before a paste is allowed.
 */
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.CommonServices.ClipboardService;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Welrator.OpcUa.UserInterface.BrowsableGrid;
using System.Collections.Generic;
using System.Linq;
using Siemens.Welrator.OpcUa.Base.Transformation;

namespace Siemens.Welrator.OpcUa.UserInterface.Clipboard
{
   internal abstract class CommonPaste
   {
      protected readonly IGrid m_Grid;
      protected readonly bool m_IsCutOperation;
      protected readonly bool m_IsSourceAndDestinationEqual;
      protected readonly IBrowsableExtension m_BrowsableExtension;
      /// <summary>
      /// Created in the constructor for the same grid, so the row selection and starting-row
      /// lookups act on m_Grid.
      /// </summary>
      private readonly PasteHelper m_PasteHelper;

      protected CommonPaste(IGrid grid,
                            IBrowsableExtension browsableFinder,
                            bool isCutOperation,
                            bool isSourceAndDestinationEqual)
      {
         m_Grid = grid;
         m_IsCutOperation = isCutOperation;
         m_BrowsableExtension = browsableFinder;
         m_IsSourceAndDestinationEqual = isSourceAndDestinationEqual;
         m_PasteHelper = new PasteHelper(grid);
      }

      /// <summary>
      /// The out value is null when pasting is not allowed or when no selected objects are on the
      /// clipboard. Otherwise it is a List of the RealObject of each clipboard entry, in clipboard
      /// order.
      /// </summary>
      public virtual void ObjectsToPaste(IClipboardUtility utility, 
                                         out object commandReturnValue)
      {
         commandReturnValue = null;

         if (!CanPasteObject(m_Grid, utility))
         {
            return;
         }

         ITargetClipboardObjectList browsablesFromClipboard = GetSelectedObjectsOnClipboard(utility);

         if (browsablesFromClipboard == null || browsablesFromClipboard.Count == 0)
         {
            return;
         }

         List<object> objectsFromClipboard = browsablesFromClipboard
            .Select(o => o.RealObject)
            .ToList();

         commandReturnValue = objectsFromClipboard;
      }

      /// <summary>
      /// Unlike HasObjects, this reads from the utility's FormatterCache rather than from
      /// utility.Formatter.
      /// </summary>
      public bool HasObjectsInFormatterCache(IClipboardUtility utility)
      {
         ITargetClipboardObjectList browsablesFromFormatterCache = GetSelectedObjectsInFormatterCacheOnClipboard(utility);

         if (browsablesFromFormatterCache == null || browsablesFromFormatterCache.Count == 0)
         {
            return false;
         }

         return true;
      }

      public bool HasObjects(IClipboardUtility utility)
      {
         ITargetClipboardObjectList browsablesFromClipboard = GetSelectedObjectsOnClipboard(utility);

         if (browsablesFromClipboard == null || browsablesFromClipboard.Count == 0)
         {
            return false;
         }

         return true;
      }

      /// <summary>
      /// Keeps only the real objects assignable to TObjectType, ignoring the rest, and then
      /// requires each one's full type name to contain typeName. For example, typeName
      /// "Subscription" rejects the whole list as soon as one kept object's full name lacks that
      /// text. If no object is of TObjectType, the loop never runs and the result is true.
      /// </summary>
      public bool HasCorrectType<TObjectType>(IClipboardUtility utility, string typeName)
      {
         ITargetClipboardObjectList browsablesFromClipboard = GetSelectedObjectsOnClipboard(utility);

         if (browsablesFromClipboard == null || browsablesFromClipboard.Count == 0)
         {
            return false;
         }

         var subsciptionList = browsablesFromClipboard
            .Select(o => o.RealObject)
            .OfType<TObjectType>()
            .ToList();

         foreach (var element in subsciptionList)
         {
            System.Type elementType = element.GetType();
            if (elementType.FullName != null && !elementType.FullName.Contains(typeName))
            {
               return false;
            }
         }

         return true;
      }

      /// <summary>
      /// The list is read from utility.Formatter with MatchSelected. The dataObject argument is not
      /// read here.
      /// </summary>
      public ITargetClipboardObjectList GetDataFromClipboardFormatter(IClipboardUtility utility, System.Windows.Forms.IDataObject dataObject)
      {
         IIndependentFormatter independentFormatter = utility.Formatter;

         if (independentFormatter?.ClipboardTypeDescriptors == null || independentFormatter.ClipboardTypeDescriptors.Count <= 0)
         {
            return null;
         }

         ITargetClipboardObjectList objectsOnClipboard = independentFormatter.GetClipboardObjects(ClipboardObjectRoleFilter.MatchSelected);

         return objectsOnClipboard;
      }

      /// <summary>
      /// Returns null rather than an empty list when nothing is selected on the clipboard. Entries
      /// that are not IClipboardFormattable are dropped.
      /// </summary>
      public List<IClipboardFormattable> GetClipboardFormattables(IClipboardUtility utility)
      {
         ITargetClipboardObjectList objectsOnClipboard = GetSelectedObjectsOnClipboard(utility);

         if (objectsOnClipboard == null || objectsOnClipboard.Count == 0)
         {
            return null;
         }

         List<IClipboardFormattable> objectsToCheck = objectsOnClipboard
            .Select(o => o.RealObject)
            .OfType<IClipboardFormattable>()
            .ToList();

         return objectsToCheck;
      }

      /// <summary>
      /// Builds a formatter cache from the given data object and returns all of its objects
      /// (MatchAll). The result is null when the cache has no IIndependentFormatter.
      /// </summary>
      public ITargetClipboardObjectList GetDataFromIndependentFormatter(IClipboardUtility utility, System.Windows.Forms.IDataObject dataObject)
      {
         IClipboardFormatterCache formatterCache = utility.ClipboardService.CreateFormatterCache(dataObject);
         IClipboardFormatter clipboardFormatter = formatterCache.GetReadOnlyFormatter(typeof(IIndependentFormatter));

         return (clipboardFormatter as IIndependentFormatter)?.GetClipboardObjects(ClipboardObjectRoleFilter.MatchAll);
      }

      protected static ITargetClipboardObjectList GetSelectedObjectsInFormatterCacheOnClipboard(IClipboardUtility utility)
      {
         IClipboardFormatter formatter = utility.FormatterCache.GetReadOnlyFormatter(typeof(IIndependentFormatter));
         IIndependentFormatter independentFormatter = formatter as IIndependentFormatter;

         // A zero or negative descriptor count is treated like a missing formatter.
         if (independentFormatter?.ClipboardTypeDescriptors == null || independentFormatter.ClipboardTypeDescriptors.Count <= 0)
         {
            return null;
         }

         ITargetClipboardObjectList objectsOnClipboard = independentFormatter.GetClipboardObjects(ClipboardObjectRoleFilter.MatchSelected);

         return objectsOnClipboard;
      }

      protected static ITargetClipboardObjectList GetSelectedObjectsOnClipboard(IClipboardUtility utility)
      {
         IIndependentFormatter independentFormatter = utility.Formatter;

         if (independentFormatter?.ClipboardTypeDescriptors == null || independentFormatter.ClipboardTypeDescriptors.Count <= 0)
         {
            return null;
         }

         ITargetClipboardObjectList objectsOnClipboard = independentFormatter.GetClipboardObjects(ClipboardObjectRoleFilter.MatchSelected);

         return objectsOnClipboard;
      }

      /// <summary>
      /// Pasting requires a utility and a selection made only of whole rows, as judged by
      /// CopyPasteUtilities against the grid's columns.
      /// </summary>
      protected static bool CanPasteObject(IGrid grid, IClipboardUtility utility)
      {
         if (utility == null)
         {
            return false;
         }

         if (!CopyPasteUtilities
            .IsOnlyCompleteRowSelection(grid.SelectionManager.Selection, grid.Columns))
         {
            return false;
         }

         return true;
      }

      /// <summary>
      /// Delegates to the grid's PasteHelper.
      /// </summary>
      protected void SelectPastedRows(List<object> pastedBrowsabled)
      {
         m_PasteHelper.SelectPastedRows(pastedBrowsabled);
      }

      protected IBrowsable GetStartingRowForPaste(Selection selection, IGridElementAccess gridBody)
      {
         return m_PasteHelper.GetStartingRowForPaste(selection, gridBody);
      }
   }
}
