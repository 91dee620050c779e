// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.Basics.Browsing
{
    public delegate void BrowsableCollectionChangedEventHandler(object sender, BrowsableCollectionChangedEventArgs e);
}
