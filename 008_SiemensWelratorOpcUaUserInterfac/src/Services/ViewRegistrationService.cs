/*
 * Holds views by string id for later lookup; it ignores duplicate registrations and returns null
 * for unknown ids.
 */
using System.Collections.Generic;
using Siemens.Automation.FrameApplication;

namespace Siemens.Welrator.OpcUa.UserInterface.Services
{
    internal class ViewRegistrationService : IViewRegistrationService
    {
        private readonly Dictionary<string,IView> m_Views = new Dictionary<string, IView>();

        void IViewRegistrationService.Register(string viewId, IView view)
        {
            // The first view registered under an id is kept and a later Register with that id is
            // ignored; a null id throws ArgumentNullException from the dictionary.
            if (m_Views.ContainsKey(viewId))
                return;

            m_Views.Add(viewId,view);
        }

        void IViewRegistrationService.Deregister(string viewId)
        {
            // Removing an unknown id does nothing.
            if (!m_Views.ContainsKey(viewId))
                return;

            m_Views.Remove(viewId);
        }

        IView IViewRegistrationService.FindView(string viewId)
        {
            // Unknown ids yield null rather than throwing.
            if (!m_Views.ContainsKey(viewId))
                return null;

            return m_Views[viewId];
        }
    }
}
