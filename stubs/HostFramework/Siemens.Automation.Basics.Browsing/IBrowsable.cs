// Part of the stand-in for the host framework.
using System;

using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.CommonServices;
using Siemens.Welrator.OpcUa.Base.Bl.Mapper;
using System.Collections.Generic;

namespace Siemens.Automation.Basics.Browsing
{
    public interface IBrowsable
    {
        bool IsLink { get; }
        bool SupportsMultiRelationQuery { get; }
        IBrowsableTypeInfo GetBrowsableType();
        IBrowsableCollection GetRelatedObjects(string[] relationNames, IBrowsingFilter filter, IBrowsingSorter sorter, string[] preLoadAttributes, BrowsableCollectionBehavior collectionBehavior);
        bool IsDeleted { get; }
    }
}
