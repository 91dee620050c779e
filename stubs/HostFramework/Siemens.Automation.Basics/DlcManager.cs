// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Siemens.Automation.Basics
{
    /// <summary>
    /// Creates a component by its id (the full name of its class, or a host id registered with a stand-in
    /// class), attaches it to the working context and caches it until it is unloaded.
    /// </summary>
    public class DlcManager : IDlcManager
    {
        private static readonly Dictionary<string, Type> s_Registered = new Dictionary<string, Type>();
        private readonly Dictionary<string, object> m_Loaded = new Dictionary<string, object>();
        private readonly IWorkingContext m_WorkingContext;

        public DlcManager(IWorkingContext workingContext)
        {
            m_WorkingContext = workingContext;
        }

        /// <summary>Registers the stand-in class for a host id that names no class.</summary>
        public static void Register(string id, Type type)
        {
            s_Registered[id] = type;
        }

        /// <summary>Puts an existing object in place of the one the id would create.</summary>
        public void Provide(string id, object instance)
        {
            m_Loaded[id] = instance;
            m_Provided.Add(id);
        }

        /// <summary>The ids whose objects the host provided: they stay loaded when a part unloads them.</summary>
        private readonly HashSet<string> m_Provided = new HashSet<string>();

        /// <summary>The objects loaded so far.</summary>
        public IEnumerable<object> LoadedObjects => m_Loaded.Values;

        public object Load(string id)
        {
            // No id names no DLC: nothing is loaded.
            if (id == null)
            {
                return null;
            }
            if (m_Loaded.TryGetValue(id, out object loaded))
            {
                return loaded;
            }
            Type type = FindType(id);
            if (type == null)
            {
                throw new ArgumentException("No DLC is known by the id " + id, nameof(id));
            }
            object instance = Activator.CreateInstance(type, true);
            m_Loaded[id] = instance;
            if (instance is IDlc dlc && dlc.Attach(m_WorkingContext))
            {
                dlc.PostAttach();
            }
            return instance;
        }

        /// <summary>Unloads a loaded DLC given by itself.</summary>
        public bool Unload(object dlc)
        {
            bool unloaded = false;
            foreach (KeyValuePair<string, object> loaded in new List<KeyValuePair<string, object>>(m_Loaded))
            {
                if (ReferenceEquals(loaded.Value, dlc))
                {
                    Unload(loaded.Key);
                    unloaded = true;
                }
            }
            return unloaded;
        }

        public object Load(string id, bool isPersistent) => Load(id);

        public void Unload(string id)
        {
            if (!m_Provided.Contains(id) && m_Loaded.TryGetValue(id, out object loaded))
            {
                m_Loaded.Remove(id);
                if (loaded is IDlc dlc)
                {
                    dlc.PreDetach();
                    dlc.Detach();
                }
            }
        }

        private static Type FindType(string id)
        {
            if (s_Registered.TryGetValue(id, out Type registered))
            {
                return registered;
            }
            return AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => !a.IsDynamic)
                .Select(a => a.GetType(id, false))
                .FirstOrDefault(t => t != null);
        }
    }
}
