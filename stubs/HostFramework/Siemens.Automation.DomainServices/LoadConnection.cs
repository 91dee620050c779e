// Part of the stand-in for the host framework.
using System.Collections.Generic;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.OMSPlus.Managed;

namespace Siemens.Automation.DomainServices
{
    /// <summary>
    /// The connection of a load to the device of a controller. There is no device: each controller's
    /// online session (which keeps the downloaded objects in memory) lives as long as the process, so
    /// a later upload reads back what was downloaded.
    /// </summary>
    public class LoadConnection : ILoadConnection
    {
        private static readonly Dictionary<ICoreObject, ClientSession> s_Sessions = new Dictionary<ICoreObject, ClientSession>();

        public LoadConnection(ICoreObject target)
        {
            OfflineTarget = target;
            OnlineTarget = target;
            lock (s_Sessions)
            {
                if (!s_Sessions.TryGetValue(target, out ClientSession session))
                {
                    s_Sessions[target] = session = new ClientSession();
                }
                ClientSession = session;
            }
        }

        public Siemens.Automation.ObjectFrame.ICoreObject CardReaderSlot { get; set; }

        public Siemens.Automation.OMSPlus.Managed.ClientSession ClientSession { get; set; }

        public Siemens.Automation.ObjectFrame.ICoreObject OfflineTarget { get; set; }

        public Siemens.Automation.ObjectFrame.ICoreObject OnlineTarget { get; set; }
    }
}
