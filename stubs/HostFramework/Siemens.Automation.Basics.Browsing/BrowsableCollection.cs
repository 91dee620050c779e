// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.Basics.Browsing
{
    public class BrowsableCollection
    {
        public BrowsableCollection()
        {
        }

        public BrowsableCollection(params object[] args)
        {
        }
        public dynamic Add(params object[] args) => null;
    }
}
