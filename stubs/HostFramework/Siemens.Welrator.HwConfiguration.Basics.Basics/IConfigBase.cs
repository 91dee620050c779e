// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame;
namespace Siemens.Welrator.HwConfiguration.Basics.Basics
{
    /// <summary>A hardware object seen through the configuration: same members as <see cref="IConfigObject"/>.</summary>
    public interface IConfigBase : IConfigObject
    {

        ICoreObject CoreObject { get; }


        IBaseActions BaseActions { get; }

        OperationalMode OperationalMode { get; }

        IAttributeAccess AttributeAccess { get; }

        ILinkAccess LinkAccess { get; }

        dynamic AcfManager { get; }

        ITypeAttributes ConfigObjectType { get; }

        IEvvazaBasicsFacade EvvazaBasicsFacade { get; }
    }
}
