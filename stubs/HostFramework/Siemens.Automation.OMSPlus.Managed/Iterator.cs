// Part of the stand-in for the host framework.
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Automation.OMSPlus.Managed
{
    /// <summary>Walks the child objects of an object of the controller's object model.</summary>
    public class Iterator
    {
        private List<Object> m_Objects = new List<Object>();
        private int m_Index;

        public Object CurrentObject => m_Index < m_Objects.Count ? m_Objects[m_Index] : null;

        public Error InitForEachChildIterator(Object parent)
        {
            if (parent == null)
            {
                return new Error(1);
            }
            m_Objects = parent.Children.ToList();
            m_Index = 0;
            return Error.Ok;
        }

        public Error Next()
        {
            m_Index++;
            return Error.Ok;
        }
    }
}
