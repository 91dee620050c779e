// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.FrameApplication.BrowsableGridSupport
{
    [Flags]
    public enum Supports
    {
        None,
        SortData,
        CopyAndPaste,
        TooltipResolving,
        FocusedCell,
        CellModify,
        CopyCell,
        CutCell,
        PasteCell,
        CopyRow,
        CutRow,
        RemoveRow,
        Undo,
        Redo,
        Save,
        FindAll,
        Default,
        DragDrop,
        Filtering,
        ContextMenu,
        ListCollections,
        BrowsableGrid,
        Menus,
        Selection,
        Sorting,
        Insert,
        PropertyWindow,
        ClipboardDataExchange,
        DynamicAdding,
        RowDragDrop,
        AllButGridColumns
    }
}
