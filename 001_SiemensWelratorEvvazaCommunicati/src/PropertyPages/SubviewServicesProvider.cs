using System;
using Siemens.Automation.CommonServices;
using Siemens.Automation.CommonServices.Undo;
using Siemens.Automation.FrameApplication.WindowManager;

namespace Siemens.Welrator.Evvaza.Communications.PropertyPages
{
    /// <summary>
    /// IServiceProvider implementation that provides services for views like the properties editor.
    /// </summary>
    internal class SubViewServicesProvider : IServiceProvider
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="SubViewServicesProvider"/> class.
        /// </summary>
        /// <param name="gridCommandTarget">The grids command target.</param>
        /// <param name="gridSelectionProvider">The grids selection provider that provides the selected entries.</param>
        /// <param name="gridViewSessionStateProvider">Allows to store and restore the grid layout.</param>
        /// <param name="gridUndoDisplayContext">Provides the undo menu entry.</param>
        public SubViewServicesProvider(ICommandTarget gridCommandTarget, ILocalSelectionProvider gridSelectionProvider,
                                       IViewSessionState gridViewSessionStateProvider, IUndoDisplayContext gridUndoDisplayContext)
        {
            // All four services are required, so GetService never hands out null for the four
            // types it serves.
            if (gridCommandTarget == null)
            {
                throw new ArgumentNullException("gridCommandTarget");
            }
            if (gridSelectionProvider == null)
            {
                throw new ArgumentNullException("gridSelectionProvider");
            }
            if (gridViewSessionStateProvider == null)
            {
                throw new ArgumentNullException("gridViewSessionStateProvider");
            }
            if (gridUndoDisplayContext == null)
            {
                throw new ArgumentNullException("gridUndoDisplayContext");
            }
            m_GridCommandTarget = gridCommandTarget;
            m_GridSelectionProvider = gridSelectionProvider;
            m_GridViewSessionStateProvider = gridViewSessionStateProvider;
            m_GridUndoDisplayContext = gridUndoDisplayContext;
        }

        #endregion

        #region IServiceProvider members
        /// <summary>
        /// Gets the service with the given Type.
        /// </summary>
        /// <param name="serviceType">Type of the service.</param>
        /// <returns>
        /// The service.
        /// </returns>
        object IServiceProvider.GetService(Type serviceType)
        {
            // Types are matched exactly. Requests for a base or derived type, such as object, fall
            // through to null.
            if (serviceType == typeof(IUndoDisplayContext))
            {
                return m_GridUndoDisplayContext;
            }
            if (serviceType == typeof(IViewSessionState))
            {
                return m_GridViewSessionStateProvider;
            }
            if (serviceType == typeof(ICommandTarget))
            {
                return m_GridCommandTarget;
            }
            if (serviceType == typeof(ILocalSelectionProvider))
            {
                return m_GridSelectionProvider;
            }

            // Unknown service types give null, as IServiceProvider expects, so the host can look
            // elsewhere.
            return null;
        }
        #endregion

        #region Private member
        private readonly ILocalSelectionProvider m_GridSelectionProvider;
        private readonly ICommandTarget m_GridCommandTarget;
        private readonly IViewSessionState m_GridViewSessionStateProvider;
        private readonly IUndoDisplayContext m_GridUndoDisplayContext;
        #endregion
    }
}
