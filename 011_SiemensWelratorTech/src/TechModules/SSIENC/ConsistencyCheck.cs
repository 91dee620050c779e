/*
 * An SSI absolute encoder's hardware connection counts as consistent only when both its
 * Configuration.Module and Configuration.ChannelNo properties pass IsPropertyOk. All stops at the
 * first failing property.
 */
using System.Linq;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.Tech.TechModules.SSIENC
{
    internal class ConsistencyCheck : TechConsistencyCheckBase
    {
        public override bool IsHwConnectionConsistent(ICoreObject coreObject)
        {
            using (var module = new SSIAbsoluteEncoder(coreObject))
            {
                var compileProperties = module.ConfigurationProperties;
                return new[] { "Configuration.Module", "Configuration.ChannelNo" }.Select(name => compileProperties[name]).All(IsPropertyOk);
            }
        }
    }
}
