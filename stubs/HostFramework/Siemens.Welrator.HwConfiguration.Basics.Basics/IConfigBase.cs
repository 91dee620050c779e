// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.HwConfiguration.Basics.Basics
{
    /// <summary>The configuration view of a core object (device, module, node, connection).</summary>
    public interface IConfigBase
    {
        ICoreObject CoreObject { get; }
        IConfigObject ConfigObject { get; }
        dynamic BaseActions { get; }
        dynamic OperationalMode { get; }
        IAttributeAccess AttributeAccess { get; }
        dynamic LinkAccess { get; }
        dynamic AcfManager { get; }
        dynamic ConfigObjectType { get; }
        IEvvazaBasicsFacade EvvazaBasicsFacade { get; }
    }
}
