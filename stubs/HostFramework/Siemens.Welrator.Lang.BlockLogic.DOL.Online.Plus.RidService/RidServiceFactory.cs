// Part of the stand-in for the host framework.

namespace Siemens.Welrator.Lang.BlockLogic.DOL.Online.Plus.RidService
{
    public class RidServiceFactory
    {
        public dynamic GetRidService(params object[] args) => null;
    }
}
