// Part of the stand-in for the host framework.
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

        public ICoreObject LocalTarget { get; }

        public ICoreObject RemoteTarget { get; }

        public NameObjectCollection CustomArguments { get; } = new NameObjectCollection();

        public ICoreObject LocalConnPointCoreObject { get; set; }

        public ICoreObject RemoteConnPointCoreObject { get; set; }

        public IConfigBase RemoteConnPoint => RemoteConnPointCoreObject == null ? null : new ConfigObject(RemoteConnPointCoreObject);

        /// <summary>The configuration object of a connection point.</summary>
        private sealed class ConfigObject : IConfigBase
        {
            public ConfigObject(ICoreObject coreObject)
            {
                CoreObject = coreObject;
            }

            public ICoreObject CoreObject { get; }

            public dynamic AttributeAccess { get; set; }
        }
    }
}
