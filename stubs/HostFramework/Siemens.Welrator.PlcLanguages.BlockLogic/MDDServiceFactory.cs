// Part of the stand-in for the host framework.
using System;
using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Events;

namespace Siemens.Welrator.PlcLanguages.BlockLogic
{
    /// <summary>The block logic's library service: tells when a library element (of a controller) is deleted or about to be.</summary>
    public class MDDServiceFactory : StandInDlc, IMDDServiceFactory
    {
        public event EventHandler<LibElementDeletedArgs> LibElementDeletedEvent;

        public event EventHandler<LibElementDeletedArgs> OnLibElementDeletedEvent;

        /// <summary>Deletes a library element of the controller: the listeners hear before and after.</summary>
        public void DeleteLibElement(ICoreObject controllerTarget)
        {
            var args = new LibElementDeletedArgs { ControllerTarget = controllerTarget };
            OnLibElementDeletedEvent?.Invoke(this, args);
            LibElementDeletedEvent?.Invoke(this, args);
        }
    }
}
