// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using System.Collections;

namespace Siemens.Welrator.HwConfiguration.Basics.Basics
{
    public interface ILinkAccess
    {
        IConfigBase ParentObject { get; }
        IEnumerable GetLinkedObjects(string relationName);

        /// <summary>The objects a navigator finds from this object by its query.</summary>
        IConfigObjectCollection GetObjects(string navigator, string query);

        /// <summary>The object linked by the relation; null when there is none.</summary>
        IConfigBase GetLinkedObject(int relation);
    }
}
