// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.Basics.Browsing
{
    public class BrowsableCollectionEventArgs : EventArgs
    {
        public BrowsableCollectionEventArgs()
        {
        }

        public BrowsableCollectionEventArgs(params object[] args)
        {
        }
    }
}
