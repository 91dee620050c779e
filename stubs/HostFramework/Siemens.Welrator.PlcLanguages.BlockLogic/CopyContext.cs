// Part of the stand-in for the host framework.
using Siemens.Automation.Basics;
using System.Collections.Generic;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.PlcLanguages.BlockLogic
{
    /// <summary>Copies objects of the in-memory project (with their attributes) and remembers the copies.</summary>
    public class CopyContext : ICopyContext
    {
        private readonly Dictionary<ICoreObject, ICoreObject> m_Copies = new Dictionary<ICoreObject, ICoreObject>();

        /// <summary>Copies an object under the same parent, with the given name and its attributes.</summary>
        public CoreObject Copy(CoreObject original, string copyName)
        {
            var copy = new CoreObject(original.TypeName, copyName);
            foreach (KeyValuePair<string, object> attribute in original.Attributes)
            {
                copy.Attributes[attribute.Key] = attribute.Value;
            }
            original.Parent?.AddChild(copy);
            m_Copies[original] = copy;
            return copy;
        }

        public ICoreObject GetCopy(ICoreObject original)
        {
            ICoreObject copy;
            return original != null && m_Copies.TryGetValue(original, out copy) ? copy : null;
        }

        public Siemens.Automation.ObjectFrame.Meta.Action Action { get; set; }

        public dynamic OperationScope { get; set; }
    }
}
