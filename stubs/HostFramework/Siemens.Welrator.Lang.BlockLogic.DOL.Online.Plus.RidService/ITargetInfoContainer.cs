// Part of the stand-in for the host framework.

namespace Siemens.Welrator.Lang.BlockLogic.DOL.Online.Plus.RidService
{
    public interface ITargetInfoContainer
    {
        dynamic FeatureSetProvider { get; set; }
    }
}
