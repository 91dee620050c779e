// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.HwConfiguration.Basics.Basics;

namespace Siemens.Welrator.HwConfiguration.Meta.Attributes
{
    public class NamedValueMamber : IConfigBase
    {
        public object Value { get; set; }

        public string Name { get; set; }

        ILinkAccess IConfigBase.LinkAccess { get { return LinkAccess; } }

        public IConfigBase ConfigObject { get; set; }

        OperationalMode IConfigBase.OperationalMode { get { return OperationalMode; } }

        public IPropertyContainer GetMddPropertyAdapters(IDictionary<string, string> nameAssociation) => default;

        public ICoreObject CoreObject { get; set; }

        ITypeAttributes IConfigBase.ConfigObjectType { get { return ConfigObjectType; } }

        public IAttributeAccess AttributeAccess { get; set; }

        IBaseActions IConfigBase.BaseActions { get { return BaseActions; } }

        public IEvvazaBasicsFacade EvvazaBasicsFacade { get; set; }

        public dynamic AcfManager { get; set; }

        public IEvvazaEvents Events { get; set; }

        public NamedValueMamber()
        {
        }

        public NamedValueMamber(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public object ExtendedValue1 { get; set; }

        public object ExtendedValue2 { get; set; }

        private IConfigBase Config => Value as IConfigBase;

        public override string ToString() => Name ?? string.Empty;

        public object GetService(Type serviceType) => serviceType.IsInstanceOfType(this) ? this : null;

        public OperationalMode OperationalMode { get; set; }

        public ILinkAccess LinkAccess { get; set; }

        public IBaseActions BaseActions { get; set; }

        public ITypeAttributes ConfigObjectType { get; set; }
    }
}
