// Part of the stand-in for the host framework.

namespace Siemens.Welrator.Lang.BlockLogic.DOL.Online.Plus.RidService
{
    /// <summary>The cache of target information (a class here, as the parts read its id from the type).</summary>
    public abstract class ITargetInfoCache
    {
        /// <summary>The id under which the cache is loaded.</summary>
        public const string SERVICENAME = "Siemens.Welrator.Lang.BlockLogic.DOL.Online.Plus.RidService.TargetInfoCache";

        public abstract ITargetInfoContainer GetTargetInfoContainer(object target);
    }
}
