// Part of the stand-in for the host framework.
using System;
using System.Linq;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.PlcLanguages.BlockLogic
{
    /// <summary>
    /// The PLC library, loaded by the host id "BlockLogic.PLCLibraryService" (the host registers it): a
    /// controller offers the types its attribute PlcTypes lists (ids separated by commas).
    /// </summary>
    public class PLCLibraryService : IPLCLibraryService
    {
        public object FindPlcType(string typeObjectId, ICoreObject target)
        {
            string types = (target as CoreObject)?.GetAttribute("PlcTypes") as string;
            if (typeObjectId == null || types == null)
            {
                return null;
            }
            return types.Split(',').Select(t => t.Trim()).FirstOrDefault(t => string.Equals(t, typeObjectId, StringComparison.Ordinal));
        }
    }
}
