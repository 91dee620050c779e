using System;
using Siemens.Automation.FrameApplication.SessionMemory;
using Siemens.Automation.FrameApplication.WindowManager;
using Siemens.Automation.UI.Controls.Grid;

namespace Siemens.Welrator.Evvaza.Communications.PropertyPages
{
    /// <summary>
    /// Lets session memory save and restore the grid's layout. Only SessionReason.Layout is
    /// handled; other reasons store and restore nothing.
    /// </summary>
    class GridViewSessionStateProvider : IViewSessionState
    {
        #region Private members

        private IGrid m_BrowsableGrid;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GridViewSessionStateProvider"/> class.
        /// </summary>
        /// <param name="grid">The browsable grid whose layout should be exported and later imported.</param>
        internal GridViewSessionStateProvider(IGrid grid)
        {
            // The grid is stored as given and read only when a session is saved or restored.
            m_BrowsableGrid = grid;
        }
        #endregion

        #region Implementation of IViewSessionState

        /// <summary>
        /// Provides a storage object for storing aspects of the implementing class, in this case the grid.
        /// </summary>
        /// <param name="sessionReason">The session reason.</param>
        /// <returns>
        /// Object containing information about the grid layout as needed by SessionMemory
        /// </returns>
        object IViewSessionState.GetSession(SessionReason sessionReason)
        {
            if (sessionReason == SessionReason.Layout)
            {
                return SessionMemoryHelper.CreateLayoutSessionState(m_BrowsableGrid);
            }
            // For any reason other than Layout, null is returned, so nothing is kept for that
            // reason.
            return null;
        }

        /// <summary>
        /// Restores the component state.
        /// </summary>
        /// <param name="session">Object containing information about the grid layout as needed by SessionMemory.</param>
        /// <param name="sessionReason">The session reason.</param>
        void IViewSessionState.RestoreSession(object session, SessionReason sessionReason)
        {
            if (sessionReason == SessionReason.Layout)
            {
                // For any other reason the stored session is ignored and the grid is left
                // unchanged.
                SessionMemoryHelper.ApplyLayoutSessionState(session, m_BrowsableGrid);
            }
        }

        #endregion
    }
}
