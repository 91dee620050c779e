// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame;

namespace Siemens.Automation.FrameApplication.ViewManager
{
    public class TechnologySelectionObject
    {
        public TechnologySelectionObject(ICoreObject coreObject, object owner)
        {
            CoreObject = coreObject;
            Owner = owner;
        }

        public ICoreObject CoreObject { get; }

        public object Owner { get; }
    }
}
