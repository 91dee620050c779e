// Part of the stand-in for the host framework.
using System.Collections.Generic;

namespace Siemens.Welrator.PlcLanguages.PLInterface.PLDebug
{
    public interface IDebugModifyJob : IDebugJob
    {
        IDebugTrigger Trigger { get; }
        AppendJobResult Append(IDebugDataAddress address, IDebugValue value, out IList<IDebugDataAddress> collisions);
        void Install();
    }
}
