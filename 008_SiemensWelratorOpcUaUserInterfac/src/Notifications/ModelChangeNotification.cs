/*
 * Wraps one object given at construction and returns that same reference from GetData; it carries
 * no notification or view type of its own.
 */
using Siemens.Welrator.OpcUa.UserInterface.ModelChange;

namespace Siemens.Welrator.OpcUa.UserInterface.Notifications
{
    internal class ModelChangeNotification : IModelChangeNotication
    {
        private readonly object m_Data;

        public ModelChangeNotification(object data)
        {
            m_Data = data;
        }

        public object GetData()
        {
            return m_Data;
        }
    }
}
