// Part of the stand-in for the host framework.
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame;
using System;

namespace Siemens.Automation.Basics.Browsing
{
    public interface IBrowsableCollectionEvents
    {
    
        event BrowsableCollectionChangedEventHandler CollectionChangedEvent;
    }
}
