// Part of the stand-in for the host framework.
using Siemens.Automation.Basics.DataBinding;
using System.Collections.Generic;
using System;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.HwConfiguration.Basics.Basics
{
    /// <summary>A controller seen by the hardware configuration.</summary>
    public class ControllerConfigObject : IConfigObject, IConfigBase
    {
        public ControllerConfigObject(CoreObject coreObject)
        {
            CoreObject = coreObject;
            AttributeAccess = new ConfigAttributeAccess(coreObject);
        }

        public CoreObject CoreObject { get; }

        public dynamic AttributeAccess { get; set; }

        public dynamic BaseActions { get; set; }

        public dynamic ConfigObject { get; set; }

        public dynamic LinkAccess { get; set; }

        public object GetService(Type serviceType) => serviceType.IsInstanceOfType(this) ? this : null;

        public ITypeAttributes ConfigObjectType { get; set; }

        IConfigBase IConfigObject.ConfigObject { get { return ConfigObject; } }

        IAttributeAccess IConfigObject.AttributeAccess { get { return AttributeAccess; } }

        public IEvvazaEvents Events { get; set; }

        ILinkAccess IConfigObject.LinkAccess { get { return LinkAccess; } }


        public OperationalMode OperationalMode { get; set; }

        IBaseActions IConfigObject.BaseActions { get { return BaseActions; } }

        public dynamic AcfManager { get; set; }

        public IEvvazaBasicsFacade EvvazaBasicsFacade { get; set; }

        public IPropertyContainer GetMddPropertyAdapters(IDictionary<string, string> nameAssociation) => default;

        ICoreObject IConfigObject.CoreObject { get { return CoreObject; } }

        IAttributeAccess IConfigBase.AttributeAccess { get { return AttributeAccess; } }

        ICoreObject IConfigBase.CoreObject { get { return CoreObject; } }

        ILinkAccess IConfigBase.LinkAccess { get { return LinkAccess; } }

        IBaseActions IConfigBase.BaseActions { get { return BaseActions; } }
    }
}
