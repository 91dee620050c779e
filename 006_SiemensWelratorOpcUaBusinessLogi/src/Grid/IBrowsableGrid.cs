using Siemens.Automation.Basics.Browsing;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Grid
{
    interface IBrowsableGrid
    {
        int Count { get; }

        int IndexOf(IBrowsable browsable);

        /// <summary>
        /// This overload also takes the text choice for an empty row; the other Insert leaves that
        /// out.
        /// </summary>
        void Insert(int index, object browsable, EmtyRowPropertyTextSelection emtyRowTextSelection);

        void Insert(int index, object browsable);

        void Remove(object browsable);

        IBrowsableCollection GetCollection();

        void Clear();
        void Refresh();
        /// <summary>
        /// Rebuild is listed separately from Refresh, which implies the grid is rebuilt rather than
        /// only redrawn.
        /// </summary>
        void Rebuild();

        /// <summary>
        /// Declared here directly instead of through IDisposable, so a using statement cannot be
        /// applied to this type.
        /// </summary>
        void Dispose();

        /// <summary>
        /// Checks if row has been created by a define command data.
        /// </summary>
        bool IsProxy(object value);

        IBrowsable CreateNewRow(Nodes.IDataNode node, IBrowsable browsable);

        /// <summary>
        /// gets or sets collapse state of whole grid
        /// </summary>
        bool IsCollapsed { get; set; }

        /// <summary>
        /// Begin and End calls are meant to bracket a batch of row expansions.
        /// </summary>
        void BeginExpandAllRows();
        void EndExpandAllRows();
        /// <summary>
        /// Returns object; callers must cast the result and check it for null.
        /// </summary>
        object FindRow(object item);
    }
}
