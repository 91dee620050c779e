/*
 * Receives library version change notifications from the host and forwards each one to a strategy
 * that the factory picks for the controller and library GUID. It shares the working context stored
 * by Attach. Detach sets a flag, and after that Attach, PostAttach, Clone and the WorkingContext
 * getter throw ObjectDisposedException. Clone builds a new instance and runs Attach and then
 * PostAttach on it.
 */
using JetBrains.Annotations;
using System;
using System.Diagnostics.CodeAnalysis;
using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.PlcLanguages.BlockLogic;

namespace Siemens.Welrator.Evvaza.Communications.LibraryVersionServiceNotification
{
    [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
    internal class LibraryVersionServiceNotificationClient : IDlc, ILibraryVersionServiceNotification
    {
        private readonly string m_ClassName;
        [CanBeNull]
        private IWorkingContext m_WorkingContext;
        /// <summary>
        /// Set only by Detach and never cleared, so an instance cannot be attached again after
        /// detaching.
        /// </summary>
        private bool m_DetachCalled;

        private LibraryVersionServiceNotificationClient()
        {
            // Cached once so the ClassName property returns the runtime type's full name without
            // reflecting on each call.
            m_ClassName = GetType().FullName;
        }

        [UsedImplicitly(ImplicitUseKindFlags.InstantiatedNoFixedConstructorSignature)]
        void ILibraryVersionServiceNotification.NotifyLibraryVersionChange(ICoreObject controllerTarget, Guid libGuid, string displayVersion, string prevDisplayVersion)
        {
            // The working context comes from Attach. If the GUID is unknown or the controller does
            // not qualify, the factory returns null and the notification is dropped.
            ILibraryVersionServiceNotificationStrategy libraryVersionServiceNotificationStrategy =
                LibraryVersionServiceNotificationStrategyFactory.GetLibraryVersionServiceNotificationStrategy(m_WorkingContext,
                    controllerTarget, libGuid);
            if (libraryVersionServiceNotificationStrategy == null)
                return;

            libraryVersionServiceNotificationStrategy.LibraryVersionChanged(displayVersion, prevDisplayVersion);
        }

        private void CheckForDetach()
        {
            if (m_DetachCalled)
                throw new ObjectDisposedException("Class FeedbackServiceClient", "Detach already called");
        }

        bool IDlc.Attach(IWorkingContext workingContext)
        {
            CheckForDetach();
            // The detach check runs first, so a detached instance throws ObjectDisposedException
            // even when the argument is null.
            if (workingContext == null)
                throw new ArgumentNullException("workingContext");
            m_WorkingContext = workingContext;
            return true;
        }

        void IDlc.PostAttach()
        {
            CheckForDetach();
        }

        void IDlc.PreDetach()
        {
        }

        PreDetachResults IDlc.CanUnload
        {
            // The property has no state and always reports that the instance is ready for quick
            // detachment; PreDetach has nothing to release.
            get { return PreDetachResults.ReadyForQuickDetachment; }
        }

        void IDlc.Detach()
        {
            m_DetachCalled = true;
        }

        IDlc IDlc.Clone(IWorkingContext workingContext)
        {
            CheckForDetach();
            if (workingContext == null)
                throw new ArgumentNullException("workingContext");
            IDlc dlc = new LibraryVersionServiceNotificationClient();
            // Attach either returns true or throws, so PostAttach always runs on the clone before
            // it is returned.
            if (dlc.Attach(workingContext))
                dlc.PostAttach();
            return dlc;
        }

        string IDlc.ClassName
        {
            get { return m_ClassName; }
        }

        IWorkingContext IDlc.WorkingContext
        {
            get
            {
                CheckForDetach();
                return m_WorkingContext;
            }
        }
    }
}
