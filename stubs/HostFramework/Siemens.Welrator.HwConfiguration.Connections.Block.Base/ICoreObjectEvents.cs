// Part of the stand-in for the host framework.
using System;
using Siemens.Automation.ObjectFrame.Events;

namespace Siemens.Welrator.HwConfiguration.Connections.Block.Base
{
    public interface ICoreObjectEvents
    {
        event EventHandler<CoreObjectEventArgs> ObjectDeletedEvent;

        event EventHandler<ObjectChangedEventArgs> ObjectChangedEvent;
    }
}
