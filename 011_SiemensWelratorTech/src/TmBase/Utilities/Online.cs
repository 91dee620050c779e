namespace Siemens.Welrator.Tech.TmBase.Utilities
{
    using System;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;
using Siemens.Automation.DomainModel;
    using Siemens.Automation.DomainServices;
using Siemens.Automation.ObjectFrame;

    /// <summary>
    /// Wraps the online service and the offline/online status of one core object, and starts going
    /// online for its target.
    /// </summary>
    public class Online
    {
        private Action m_OnGoOnlineFinishedAction;

        public Online(ICoreObject coreObject)
        {
            CoreObject = coreObject;
            OnlineService = CoreObjectExtensions.GetWorkingContext(CoreObject).DlcManager.Load("Siemens.Automation.DomainServices.OnlineService") as IOnlineService;
            // This is null when the object is not valid, so IsOnlineObjectAvailable then throws.
            OfflineOnlineStatus = CoreObjectExtensions.GetService<IOfflineOnlineStatus>(CoreObject);
        }

        /// <summary>
        /// Gets the core object.
        /// </summary>
        /// <value>The core object.</value>
        public ICoreObject CoreObject { get; private set; }

        /// <summary>
        /// Gets the online service.
        /// </summary>
        /// <value>The online service.</value>
        public IOnlineService OnlineService { get; private set; }

        /// <summary>
        /// Gets the offline online status.
        /// </summary>
        /// <value>The offline online status.</value>
        public IOfflineOnlineStatus OfflineOnlineStatus { get; private set; }

        /// <summary>
        /// Determines whether [is online object available].
        /// </summary>
        /// <returns><c>true</c> if [is online object available]; otherwise, <c>false</c>.</returns>
        public bool IsOnlineObjectAvailable()
        {
            // Any state in which the online object exists counts, including states with
            // differences.
            switch (OfflineOnlineStatus.CompareState)
            {
                case OnlineCompareState.Identical:
                case OnlineCompareState.PresentWithDifferences:
                case OnlineCompareState.Present:
                case OnlineCompareState.NotIdenticalWithPresentProgram:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is online.
        /// </summary>
        /// <value><c>true</c> if this instance is online; otherwise, <c>false</c>.</value>
        public bool IsOnline
        {
            get
            {
                var coreObject = CoreObject.GetTarget();
                // An object without a target is never online.
                return coreObject != null && OnlineService.GetOnlineState(coreObject) == TargetOnlineState.Online;
            }
        }

        /// <summary>
        /// Go online of the given core objet.
        /// Is asynchronous, after executing the method, call the goonline commands. GoOnline.Validate, GoOnline.PreExecute and GoOnline.
        /// Also starts the monitoring.
        /// </summary>
        public void GoOnline(IWorkingContext viewWorkingContext)
        {
            FireGoOnlineCommand(viewWorkingContext);
        }

        public void GoOnline(IWorkingContext viewWorkingContext, Action onGoOnlineFinishedAction)
        {
            // Only one finish action is kept; a second call replaces the action but adds a second
            // handler, so the action can run twice.
            m_OnGoOnlineFinishedAction = onGoOnlineFinishedAction;
            OnlineService.OnlineStateChanged += OnlineServiceOnOnlineStateChanged;
            FireGoOnlineCommand(viewWorkingContext);
        }

        private void OnlineServiceOnOnlineStateChanged(object sender, OnlineStateChangedEventArgs args)
        {
            if (args.StateTransition == OnlineStateTransition.CheckedAgain)
            {
                // The handler is removed on the first CheckedAgain transition, so the action runs
                // at most once per subscription and is skipped if the connection ended
                // disconnected.
                OnlineService.OnlineStateChanged -= OnlineServiceOnOnlineStateChanged;
                if (!OnlineService.IsOnlineDisconnected)
                {
                    m_OnGoOnlineFinishedAction();
                }
            }
        }

        /// <summary>
        /// Dispatch and executes the goonline command for given core object.
        /// Is asynchronously, after executing the method, call the goonline commands. GoOnline.Validate, GoOnline.PreExecute and GoOnline.
        /// </summary>
        /// <param name="viewWorkingContext">The working context.</param>
        private void FireGoOnlineCommand(IWorkingContext viewWorkingContext)
        {
            var commandProcessor = (ICommandProcessor) viewWorkingContext.DlcManager.Load("Siemens.Automation.CommonServices.CommandProcessor");

            ICommand command = commandProcessor.CreateCommand("Application.GoOnline");
            // The command always acts on the target of the object, not on the object itself.
            command.CommandObjects = new ICoreObject[] {CoreObject.GetTarget()};
            commandProcessor.Execute(command);
        }
    }
}
