// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame.Events;

namespace Siemens.Welrator.HwConfiguration.Connections.Block.Base
{
    public delegate void BlockDeletedEventHandler(object sender, CoreObjectCollectionEventArgs args);
}
