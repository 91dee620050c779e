// Part of the stand-in for the host framework.
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Automation.OMSPlus.Managed
{
    /// <summary>An object of the controller's object model: a class, a RID, variables and child objects.</summary>
    public class Object
    {
        private readonly Dictionary<uint, Object> m_Children = new Dictionary<uint, Object>();
        private readonly Dictionary<uint, Value> m_Variables = new Dictionary<uint, Value>();

        public Object()
        {
        }

        public Object(uint classRid, uint rid)
        {
            ClassObject = new Class(classRid);
            RID = new Rid(rid);
        }

        public Class ClassObject { get; set; }

        public string Name { get; set; }

        public Rid RID { get; set; } = new Rid(0);

        public IEnumerable<Object> Children => m_Children.Values;

        public Error SetRID(uint rid)
        {
            RID = new Rid(rid);
            return Error.Ok;
        }

        /// <summary>The object of the RID in this object's tree.</summary>
        public Error GetObjectFromID<T>(uint rid, ref T found) where T : class
        {
            Object hit = Find(rid);
            found = hit as T;
            return hit != null ? Error.Ok : new Error(1);
        }

        public Error CanAddChildObject(Rid classRid, object composition) => Error.Ok;

        public Error CreateChildObject<T>(Rid classRid, ref T child, object composition, object placement, Rid rid) where T : class
        {
            var created = new Object(classRid?.RID ?? 0, rid?.RID ?? 0);
            m_Children[created.RID.RID] = created;
            child = created as T;
            return Error.Ok;
        }

        public Error DeleteChildObject(Object child)
        {
            return child != null && m_Children.Remove(child.RID.RID) ? Error.Ok : new Error(1);
        }

        /// <summary>Reads a variable; one never set holds its type's empty value.</summary>
        public Error GetVariable(Aid aid, Value value)
        {
            if (m_Variables.TryGetValue(aid.Id, out Value stored))
            {
                return value.SetValue(stored);
            }
            return Error.Ok;
        }

        public Error SetVariable(Aid aid, Value value)
        {
            var copy = new Value();
            copy.SetValue(value);
            m_Variables[aid.Id] = copy;
            return Error.Ok;
        }

        public void Dispose()
        {
        }

        private Object Find(uint rid)
        {
            if (RID.RID == rid)
            {
                return this;
            }
            return m_Children.Values.Select(c => c.Find(rid)).FirstOrDefault(o => o != null);
        }
    
        /// <summary>A copy of the object with its variables and, if asked, its child objects.</summary>
        public Object Copy(bool recursive)
        {
            var copy = new Object { ClassObject = ClassObject, Name = Name, RID = RID };
            foreach (KeyValuePair<uint, Value> variable in m_Variables)
            {
                copy.m_Variables[variable.Key] = variable.Value;
            }
            if (recursive)
            {
                foreach (Object child in m_Children.Values)
                {
                    copy.m_Children[child.RID.RID] = child.Copy(true);
                }
            }
            return copy;
        }

        /// <summary>The object in this object's tree that holds the object of the RID as a child.</summary>
        public Object FindParent(uint rid)
        {
            return m_Children.ContainsKey(rid) ? this : m_Children.Values.Select(c => c.FindParent(rid)).FirstOrDefault(o => o != null);
        }

        /// <summary>Puts an object under this one, in place of one of the same RID.</summary>
        public void AddChild(Object child) => m_Children[child.RID.RID] = child;
    }

    /// <summary>The class of an object of the controller's object model.</summary>
    public class Class : Object
    {
        public Class(uint rid)
        {
            RID = new Rid(rid);
            ClassObject = null;
        }

        public Error CreateObject<T>(ref T created) where T : class
        {
            created = new Object(RID.RID, 0) as T;
            return Error.Ok;
        }

        public System.IDisposable GetVariableTypeFromAid(Aid aid) => new Value();
    }
}
