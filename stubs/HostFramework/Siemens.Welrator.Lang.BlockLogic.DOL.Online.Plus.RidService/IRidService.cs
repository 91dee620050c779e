// Part of the stand-in for the host framework.

namespace Siemens.Welrator.Lang.BlockLogic.DOL.Online.Plus.RidService
{
    public interface IRidService
    {
        dynamic CreateDbSubstituteRid(params object[] args);
        dynamic GetBlockRid(params object[] args);
        dynamic GetConfiguredTypeRid(params object[] args);
        dynamic GetDbSubstituteObject(params object[] args);
    }
}
