/*
 * Decides whether a working context counts as a reference project, using the read-only flag of its
 * core persistence and the user's online function rights.
 */
namespace Siemens.Welrator.OpcUa.BusinessLogic.Services
{
	using Siemens.Automation.Basics;
	using Siemens.Automation.ObjectFrame;
	using Siemens.Automation.Security.AccessControl;
	using System;
	using IServiceProvider = System.IServiceProvider;

    /// <summary>
    /// Logic to detect read-only status
    /// </summary>
    internal class ReferenceProjectService
    {
        #region Constructor

        /// <summary>
        /// Writable persistence returns false at once. With read-only or missing persistence, the
        /// result is true only when the user holds at least one online right. For example,
        /// read-only persistence plus SubG_ConfigOnline gives true, while a missing access check
        /// gives false.
        /// </summary>
        public static bool IsReferenceProject(IWorkingContext workingContext)
        {
            if (workingContext == null)
            {
                return false;
            }

            if (((IPlatformServiceContainer)workingContext).GetService("Siemens.Automation.ObjectFrame.CorePersistence") is ICorePersistence corePersistence && !corePersistence.IsReadOnly)
            {
                return false;
            }

            if (!IsOnlineReadOnly(workingContext))
            {
                return true;
            }

            return false;
        }

        internal static bool IsOnlineReadOnly(IWorkingContext workingContext)
        {
            if (workingContext == null)
            {
                throw new ArgumentNullException("workingContext");
            }

            IAccessCheck accessCheck = workingContext.DlcManager.Load("Siemens.Automation.Security.AccessControl.AccessCheck") as IAccessCheck;
            // Without an access check service, the context is treated as online read-only.
            if (accessCheck == null)
                return true;
            return !accessCheck.CheckFunctionRight(FunctionRight.SubG_ConfigOnline) && !accessCheck.CheckFunctionRight(FunctionRight.SubG_ConfigOnlineForMonitoringAndModification);
        }

        #endregion
    }
}
