/*
 * Registers a core object with the auto-mark command that is currently active, if there is one.
 * The string overload first resolves the object through the navigation service, then hands it to
 * the object overload. A missing object, a missing provider or no active command each end the call
 * quietly with nothing registered.
 */
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.Multiuser.AutoMark;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;

namespace Siemens.Welrator.OpcUa.BusinessLogic
{
    internal class MultiUserHelper
    {
        private readonly IObjectFrameNavigationService m_ObjectFrameNavigationService;
        private readonly IActiveAutoMarkCommandProvider m_ActiveAutoMarkCommandProvider;

        internal MultiUserHelper(
            IObjectFrameNavigationService objectFrameNavigationService,
            IActiveAutoMarkCommandProvider activeAutoMarkCommandProvider)
        {
            m_ObjectFrameNavigationService = objectFrameNavigationService;
            m_ActiveAutoMarkCommandProvider = activeAutoMarkCommandProvider;
        }

        internal void AddObjectForAutomark(string coreObjectId)
        {
            // An id that resolves to no object ends the call without any registration.
            ICoreObject coreObject = m_ObjectFrameNavigationService.LookupCoreObject(coreObjectId);

            if (coreObject == null)
            {
                return;
            }

            AddObjectForAutomark(coreObject);
        }


        internal void AddObjectForAutomark(ICoreObject coreObject)
        {
            if (coreObject == null)
            {
                return;
            }

            // Both null-conditional steps let the call do nothing when no provider was injected or
            // no command is active at the moment.
            var activeAutoMarkCommand = m_ActiveAutoMarkCommandProvider?.CurrentActiveCommand;

            activeAutoMarkCommand?.AddAutomarkObject(coreObject);
        }
    }
}
