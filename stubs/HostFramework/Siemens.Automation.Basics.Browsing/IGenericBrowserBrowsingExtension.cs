// Part of the stand-in for the host framework.
using Siemens.Automation.Basics.Browsing;
using Siemens.Welrator.OpcUa.Base.Bl.Mapper;
using Siemens.Automation.CommonServices;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.Basics;
using System;
using System.Collections.Generic;

namespace Siemens.Automation.Basics.Browsing
{
    public interface IGenericBrowserBrowsingExtension
    {

        bool SupportsMultiRelationQuery { get; }

        IBrowsableCollection GetAdditionalChildren(IBrowsable parent, string[] relationNames, IBrowsingFilter filter, IBrowsingSorter sorter, IBrowsableCollection targetCollection);

        IBrowsableCollection GetChildren(IBrowsable parent, string[] relationNames, IBrowsingFilter filter, IBrowsingSorter sorter, BrowsableCollectionBehavior collectionBehavior);
    }
}
