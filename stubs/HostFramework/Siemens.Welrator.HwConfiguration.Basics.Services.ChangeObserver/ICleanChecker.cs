// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.HwConfiguration.Basics.Services.ChangeObserver
{
    /// <summary>Tells the hardware configuration whether a product's data of a device is unchanged since a time.</summary>
    public interface ICleanChecker
    {
        bool IsClean(ICoreObject centralDevice, IEnumerable<ObjectId> referenceObjects, DateTime timestamp);
    }
}
