// Part of the stand-in for the host framework.
using System.Collections.Generic;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.HwConfiguration.Basics.Basics
{
    public interface IConfigObject
    {
        ICoreObject CoreObject { get; }
        IConfigBase ConfigObject { get; }
        IAttributeAccess AttributeAccess { get; }
        IBaseActions BaseActions { get; }
        ITypeAttributes ConfigObjectType { get; }
        IEvvazaEvents Events { get; }
        IEvvazaBasicsFacade EvvazaBasicsFacade { get; }
        ILinkAccess LinkAccess { get; }
        OperationalMode OperationalMode { get; }
        IPropertyContainer GetMddPropertyAdapters(IDictionary<string, string> nameAssociation);

        dynamic AcfManager { get; }
    }
}
