using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.CommonServices;
using Siemens.Automation.CommonServices.ClipboardService;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Welrator.OpcUa.Base.Transformation;
using Siemens.Welrator.OpcUa.UserInterface.BrowsableGrid;
using Siemens.Welrator.OpcUa.BusinessLogic.Grid;

namespace Siemens.Welrator.OpcUa.UserInterface.Clipboard
{
    /// <summary>
    /// The clipboard of one view: copies the selected rows, pastes and drops clipboard objects
    /// into the view's grid. The grid, the browsable finder and the view's table come from the
    /// view (the service provider); each copy or paste opens a clipboard utility of its own.
    /// </summary>
    internal class CommonClipboard : IDisposable
    {
        protected readonly IWorkingContext m_WorkingContext;
        protected readonly Type m_TypeOfModel;
        protected readonly object m_Table;
        protected readonly IGrid m_Grid;
        protected readonly IBrowsableExtension m_BrowsableFinder;
        protected readonly RowCreator m_RowCreator;

        public CommonClipboard(IServiceProvider serviceProvider)
        {
            m_WorkingContext = serviceProvider?.GetService(typeof(IWorkingContext)) as IWorkingContext;
            m_Grid = serviceProvider?.GetService(typeof(IGrid)) as IGrid;
            m_BrowsableFinder = serviceProvider?.GetService(typeof(IBrowsableExtension)) as IBrowsableExtension;
            m_Table = serviceProvider?.GetService(typeof(IBrowsableGrid));
            m_TypeOfModel = m_Table?.GetType();
            m_RowCreator = serviceProvider?.GetService(typeof(RowCreator)) as RowCreator;
        }

        /// <summary>
        /// Copies the command objects; a cut marks them for removal on paste.
        /// </summary>
        public CommandResult CommonCopy(ICommand command, bool isCut)
        {
            using (IClipboardUtility utility = ClipboardUtility.CreateSourceSiteUtility(m_WorkingContext, m_Table, isCut))
            {
                var handler = new CopyObjectHandler(m_Grid);
                if (!handler.HasObjects(utility, command))
                {
                    return new CommandResult(CommandReturnCodes.DidNothing);
                }
                handler.Copy(utility, command);
            }
            return new CommandResult(CommandReturnCodes.Ok);
        }

        public void CommonCopy(IDataObject dataObject, bool isCut)
        {
            using (IClipboardUtility utility = ClipboardUtility.CreateSourceSiteUtility(m_WorkingContext, m_Table, isCut))
            {
                new CopyObjectHandler(m_Grid).Copy(utility, dataObject);
            }
        }

        public void CommonCopy(List<IClipboardFormattable> formattables, bool isCut)
        {
            using (IClipboardUtility utility = ClipboardUtility.CreateSourceSiteUtility(m_WorkingContext, m_Table, isCut))
            {
                new CopyObjectHandler(m_Grid).Copy(utility, formattables);
            }
        }

        /// <summary>
        /// Pastes the clipboard objects below the selection; refresh is called with the first
        /// pasted row.
        /// </summary>
        public virtual CommandResult Paste(ICommand command, Action<IBrowsable> refresh)
        {
            var isCut = CopyPasteUtilities.IsCutOperation(m_WorkingContext, m_TypeOfModel, out var source);
            using (IClipboardUtility utility = ClipboardUtility.CreateDestinationSiteUtility(m_WorkingContext))
            {
                new PasteObjectHandler(m_Grid, m_BrowsableFinder, isCut, Equals(m_Table, source)).Paste(utility, out object pasted);
                if (pasted is IList<object> rows && rows.Count > 0)
                {
                    refresh?.Invoke(rows[0] as IBrowsable);
                }
                return new CommandResult(CommandReturnCodes.Ok, pasted);
            }
        }

        /// <summary>
        /// True when the clipboard holds objects of the type name given.
        /// </summary>
        public bool CanPaste<TObjectType>(string typeName)
        {
            var isCut = CopyPasteUtilities.IsCutOperation(m_WorkingContext, m_TypeOfModel, out var source);
            using (IClipboardUtility utility = ClipboardUtility.CreateDestinationSiteUtility(m_WorkingContext))
            {
                return new PasteObjectHandler(m_Grid, m_BrowsableFinder, isCut, Equals(m_Table, source)).HasCorrectType<TObjectType>(utility, typeName);
            }
        }

        /// <summary>
        /// The objects a drop would bring: from the drag data of the event.
        /// </summary>
        public IEnumerable<IClipboardFormattable> ObjectsToDrop(DragEventArgs args)
        {
            using (IClipboardUtility utility = ClipboardUtility.CreateDestinationSiteUtility(m_WorkingContext))
            {
                new DragDropHandler(m_Grid, m_BrowsableFinder, false, false).ObjectsToDrop(utility, args, out object dropped);
                return dropped as IEnumerable<IClipboardFormattable> ?? new List<IClipboardFormattable>();
            }
        }

        /// <summary>
        /// Inserts the clipboard text as new rows; nothing happens when the view creates no rows
        /// from text.
        /// </summary>
        protected CommandResult PasteInsertText(IClipboardUtility utility, ICommand command)
        {
            if (m_RowCreator == null)
            {
                return new CommandResult(CommandReturnCodes.DidNothing);
            }
            return new InsertTextStandard(m_Grid, m_BrowsableFinder, m_RowCreator).Insert(utility, command);
        }

        public void Dispose()
        {
        }
    }
}
