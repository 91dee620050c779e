/*
 * Decides whether an object's hardware connection is consistent by reading its nested compile
 * properties and requiring both the module and the channel number entries to pass the IsPropertyOk
 * check.
 */
namespace Siemens.Welrator.Tech.TechModules.HSC1500 {
    using System.Linq;

    using Siemens.Automation.ObjectFrame;
    using Siemens.Welrator.Tech.Framework;

    using Siemens.Automation.Basics.DataBinding;

    internal class ConsistencyCheck : TechConsistencyCheckBase {

        public override bool IsHwConnectionConsistent(ICoreObject coreObject) {
            // The using block disposes the temporary offline wrapper when the check returns or
            // throws.
            using (var domainObject = new OfflineDomainObject { CoreObject = coreObject }) {
                var properties = (IPropertyContainer)domainObject.GetService(typeof(IPropertyContainer));
                var compileProperties = (IPropertyContainer)properties["CompileProperties"].PropertyValue;
                var compileProperty = new[] { 
                	"Configuration.Module",
                	"Configuration.ChannelNo"};
                // All stops at the first failing entry, so ChannelNo is checked only after Module
                // passes.
                return compileProperty.Select(name => compileProperties[name]).All(IsPropertyOk);
            }
        }
    }
}
