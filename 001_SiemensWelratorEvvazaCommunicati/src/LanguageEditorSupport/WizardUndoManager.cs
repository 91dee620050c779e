/*
 * Tracks whether an undo or redo is running, using an undo manager loaded through the working
 * context's DLC manager. Attach stores the context. PostAttach then loads the undo manager and
 * hooks its Executing and Executed events. PreDetach unhooks them and unloads the manager, and
 * Detach marks the instance unusable. IsUndoRedo is true from Executing until Executed, and
 * Executed is then passed on to this class's own subscribers.
 */
namespace Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport
{
    internal class WizardUndoManager : Siemens.Automation.Basics.IDlc, IWizardUndoManager
    {
        private readonly string m_ClassName;

        private Siemens.Automation.Basics.IWorkingContext m_WorkingContext;

        private bool m_DetachCalled;

        private Siemens.Automation.CommonServices.Undo.IUndoManager m_UndoManager;

        private bool m_IsUndoRedo;

        public bool IsUndoRedo
        {
            get
            {
                // Reports false whenever no undo manager was loaded, whatever the stored flag
                // holds.
                return (object)m_UndoManager != null && m_IsUndoRedo;
            }
            private set
            {
                m_IsUndoRedo = value;
            }
        }

        /// <summary>
        /// Private, so in the shown code new instances come only from Clone.
        /// </summary>
        private WizardUndoManager()
        {
            m_ClassName = "Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport.WizardUndoManager";
        }

        bool Siemens.Automation.Basics.IDlc.Attach(Siemens.Automation.Basics.IWorkingContext workingContext)
        {
            // Throws ObjectDisposedException once Detach has run. Attach, PostAttach, Clone and
            // the WorkingContext getter all share this guard.
            CheckForDetach();
            if ((object)workingContext == null)
            {
                throw new System.ArgumentNullException("workingContext");
            }
            m_WorkingContext = workingContext;
            return true;
        }

        void Siemens.Automation.Basics.IDlc.PostAttach()
        {
            CheckForDetach();
            // The 'as' cast gives null if the loaded DLC is not an IUndoManager. That case is
            // treated like a failed load.
            m_UndoManager = (object)m_WorkingContext.DlcManager.Load("Siemens.Automation.CommonServices.UndoManager") as Siemens.Automation.CommonServices.Undo.IUndoManager;
            if ((object)m_UndoManager == null)
            {
                // Without an undo manager no events are hooked, so IsUndoRedo stays false and
                // Executed is never raised.
                return;
            }
            m_UndoManager.Executed += new Siemens.Automation.CommonServices.Undo.UndoEventHandler(m_UndoManager_Executed);
            m_UndoManager.Executing += new Siemens.Automation.CommonServices.Undo.UndoEventHandler(m_UndoManager_Executing);
        }

        void Siemens.Automation.Basics.IDlc.PreDetach()
        {
            // Matches the early return in PostAttach: nothing was hooked or loaded, so there is
            // nothing to undo here.
            if ((object)m_UndoManager == null)
            {
                return;
            }
            // A new delegate still removes the handler added in PostAttach, because delegate
            // equality compares the target and the method.
            m_UndoManager.Executed -= new Siemens.Automation.CommonServices.Undo.UndoEventHandler(m_UndoManager_Executed);
            m_UndoManager.Executing -= new Siemens.Automation.CommonServices.Undo.UndoEventHandler(m_UndoManager_Executing);
            // The handlers are removed before Unload, so this instance no longer reacts to the
            // manager's events while it is released.
            m_WorkingContext.DlcManager.Unload((Siemens.Automation.Basics.IDlc)(object)m_UndoManager);
        }

        Siemens.Automation.Basics.PreDetachResults Siemens.Automation.Basics.IDlc.CanUnload
        {
            get
            {
                return (Siemens.Automation.Basics.PreDetachResults)0;
            }
        }

        void Siemens.Automation.Basics.IDlc.Detach()
        {
            // Only sets the flag and releases nothing. PreDetach is expected to have done the
            // cleanup beforehand.
            m_DetachCalled = true;
        }

        Siemens.Automation.Basics.IDlc Siemens.Automation.Basics.IDlc.Clone(Siemens.Automation.Basics.IWorkingContext workingContext)
        {
            CheckForDetach();
            if ((object)workingContext == null)
            {
                throw new System.ArgumentNullException("workingContext");
            }
            // Clone builds a fresh instance on the new context and carries over no state. It runs
            // the same Attach-then-PostAttach order the framework uses.
            Siemens.Automation.Basics.IDlc undoManager = new WizardUndoManager();
            if (undoManager.Attach(workingContext))
            {
                undoManager.PostAttach();
            }
            return undoManager;
        }

        string Siemens.Automation.Basics.IDlc.ClassName
        {
            get
            {
                return m_ClassName;
            }
        }

        Siemens.Automation.Basics.IWorkingContext Siemens.Automation.Basics.IDlc.WorkingContext
        {
            get
            {
                CheckForDetach();
                return m_WorkingContext;
            }
        }

        public event System.EventHandler<Siemens.Automation.CommonServices.Undo.UndoEventArgs> Executed;

        private void m_UndoManager_Executing(object sender, Siemens.Automation.CommonServices.Undo.UndoEventArgs e)
        {
            // Set before the operation runs, so anything that reads IsUndoRedo during the undo or
            // redo sees true.
            IsUndoRedo = true;
        }

        private void m_UndoManager_Executed(object sender, Siemens.Automation.CommonServices.Undo.UndoEventArgs e)
        {
            // Cleared before forwarding, so Executed subscribers already see IsUndoRedo as false.
            IsUndoRedo = false;
            this.Executed?.Invoke(sender, e);
        }

        private void CheckForDetach()
        {
            if (m_DetachCalled)
            {
                throw new System.ObjectDisposedException("Class WizardUndoManager", "Detach already called");
            }
        }
    }
}
