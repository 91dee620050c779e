// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.Basics.Browsing
{
    public class BrowsableCollectionChangedEventArgs : EventArgs
    {
        public BrowsableCollectionChangedEventArgs()
        {
        }

        public BrowsableCollectionChangedEventArgs(params object[] args)
        {
        }
    }
}
