// Part of the stand-in for the host framework.
using System.Collections.Generic;

namespace Siemens.Welrator.Lang.BlockLogic.DOL.Online.Plus.RidService
{
    /// <summary>The cache of target information: one container per target, made when first asked for.</summary>
    public class TargetInfoCache : ITargetInfoCache
    {
        private readonly Dictionary<object, ITargetInfoContainer> m_Containers = new Dictionary<object, ITargetInfoContainer>();

        public override ITargetInfoContainer GetTargetInfoContainer(object target)
        {
            if (target == null)
            {
                return null;
            }
            if (!m_Containers.TryGetValue(target, out ITargetInfoContainer container))
            {
                m_Containers[target] = container = new Container();
            }
            return container;
        }

        private sealed class Container : ITargetInfoContainer
        {
            public dynamic FeatureSetProvider { get; set; }
        }
    }
}
