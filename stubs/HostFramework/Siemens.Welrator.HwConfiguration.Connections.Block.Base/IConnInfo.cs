// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.HwConfiguration.Basics.Basics;

namespace Siemens.Welrator.HwConfiguration.Connections.Block.Base
{
    /// <summary>What a connection is made of: its connection points and the arguments it is created with.</summary>
    public interface IConnInfo
    {
        Siemens.Automation.Basics.NameObjectCollection CustomArguments { get; }
        ICoreObject LocalConnPointCoreObject { get; }
        ICoreObject RemoteConnPointCoreObject { get; }
        IConfigBase RemoteConnPoint { get; }

        dynamic LocalConnPoint { get; set; }

        dynamic RemoteTarget { get; set; }

        dynamic LocalNode { get; set; }

        dynamic RemoteNode { get; set; }
        dynamic ConnNameVersion { get; set; }
        dynamic ConnFlags { get; set; }

        bool RemoteDevice { get; set; }

        dynamic LocalTarget { get; set; }

        dynamic LocalTargetCoreObject { get; set; }

        dynamic RemoteTargetCoreObject { get; set; }
    }
}
