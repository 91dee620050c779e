// Part of the stand-in for the host framework.

namespace Siemens.Automation.ObjectFrame.Events
{
    public class ObjectChangedEventArgs
    {
        public dynamic AttributeFullName { get; set; }
        public dynamic OldValue { get; set; }

    
        public dynamic Attribute { get; set; }

        public dynamic Object { get; set; }
    }
}
