// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.HwConfiguration.Basics.Meta;
using Siemens.Welrator.HwConfiguration.Connections.Block.Base;

namespace Siemens.Welrator.HwConfiguration.Connections
{
    /// <summary>Creates connections between targets.</summary>
    public interface IConnFacade
    {
        IConnInfo CreateConnectionInformation(NameVersion connPointType, ICoreObject localTarget, ICoreObject remoteTarget);
        bool CreateConnection(IConnInfo connInfo, bool withUndo);


    }
}
