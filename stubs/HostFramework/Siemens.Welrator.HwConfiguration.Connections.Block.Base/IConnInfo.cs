// Part of the stand-in for the host framework.
using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.HwConfiguration.Basics.Basics;

namespace Siemens.Welrator.HwConfiguration.Connections.Block.Base
{
    /// <summary>What a connection is made of: its connection points and the arguments it is created with.</summary>
    public interface IConnInfo
    {
        NameObjectCollection CustomArguments { get; }
        ICoreObject LocalConnPointCoreObject { get; }
        ICoreObject RemoteConnPointCoreObject { get; }
        IConfigBase RemoteConnPoint { get; }
    }
}
