// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.HwConfiguration.Basics.Basics;
using Siemens.Welrator.HwConfiguration.Basics.Meta;

namespace Siemens.Welrator.HwConfiguration.Connections.Block.Base
{
    /// <summary>A connection between a local and an optional remote target; its points are set once it is created.</summary>
    public class ConnInfo : IConnInfo
    {
        public ConnInfo(NameVersion connPointType, ICoreObject localTarget, ICoreObject remoteTarget)
        {
            ConnPointType = connPointType;
            LocalTarget = localTarget;
            RemoteTarget = remoteTarget;
        }

        public NameVersion ConnPointType { get; }

        public ICoreObject LocalTarget { get; set; }

        public ICoreObject RemoteTarget { get; set; }

        public NameObjectCollection CustomArguments { get; } = new NameObjectCollection();

        public ICoreObject LocalConnPointCoreObject { get; set; }

        public ICoreObject RemoteConnPointCoreObject { get; set; }

        /// <summary>The facade that gives the configuration objects of the connection's points and targets (none: plain views of the points).</summary>
        public IEvvazaBasicsFacade Facade { get; set; }

        public IConfigBase RemoteConnPoint => Config(RemoteConnPointCoreObject);

        private IConfigBase Config(ICoreObject coreObject) => coreObject == null ? null : Facade?.GetConfigObject(coreObject) ?? new ConnPointConfig(coreObject);

        /// <summary>The configuration object of a connection point.</summary>
        private sealed class ConnPointConfig : IConfigBase
        {
            public ConnPointConfig(ICoreObject coreObject)
            {
                CoreObject = coreObject;
            }

            public ICoreObject CoreObject { get; }

            public IAttributeAccess AttributeAccess => new CoreObjectAttributeAccess(CoreObject);

            public ILinkAccess LinkAccess => null;

            public dynamic AcfManager { get; set; }

            public IEvvazaBasicsFacade EvvazaBasicsFacade => null;

            public IConfigBase ConfigObject => this;

            public ITypeAttributes ConfigObjectType => null;

            public IBaseActions BaseActions => null;

            public IEvvazaEvents Events => null;

            public OperationalMode OperationalMode => default;

            public IPropertyContainer GetMddPropertyAdapters(IDictionary<string, string> nameAssociation) => null;

        public object GetService(Type serviceType) => serviceType.IsInstanceOfType(this) ? this : null;

        }

        public dynamic LocalNode { get; set; }

        public bool RemoteDevice { get; set; }

        public dynamic ConnNameVersion { get; set; }

        public dynamic RemoteTargetCoreObject { get; set; }

        /// <summary>The configuration object of the local connection point (unless one was set).</summary>
        public dynamic LocalConnPoint
        {
            get { return m_LocalConnPoint ?? Config(LocalConnPointCoreObject); }
            set { m_LocalConnPoint = value; }
        }

        private object m_LocalConnPoint;

        public dynamic RemoteNode { get; set; }

        dynamic IConnInfo.RemoteTarget { get { return Facade == null ? RemoteTarget : Facade.GetConfigObject(RemoteTarget); } set { RemoteTarget = value; } }

        dynamic IConnInfo.LocalTarget { get { return Facade == null ? LocalTarget : Facade.GetConfigObject(LocalTarget); } set { LocalTarget = value; } }

        public dynamic LocalTargetCoreObject { get; set; }

        public dynamic ConnFlags { get; set; }
    }
}
