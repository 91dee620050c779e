// Part of the stand-in for the host framework.
using System.Collections.Generic;

namespace Siemens.Automation.ObjectFrame.Conversion
{
    /// <summary>Counts the hook cycles each object has passed in a project conversion.</summary>
    public class ConvertInfo : IConvertInfo
    {
        private readonly Dictionary<ICoreObject, int> m_PassedHookCycles = new Dictionary<ICoreObject, int>();

        public int GetAlreadyPassedHookCycle(ICoreObject coreObject)
        {
            return m_PassedHookCycles.TryGetValue(coreObject, out int cycles) ? cycles : 0;
        }

        /// <summary>Marks the end of a hook cycle for the object.</summary>
        public void PassHookCycle(ICoreObject coreObject)
        {
            m_PassedHookCycles[coreObject] = GetAlreadyPassedHookCycle(coreObject) + 1;
        }
    }
}
