using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.Tech.TmBase.Utilities;

namespace Siemens.Welrator.Tech.TechModules.HSC1500
{
    partial class ConfigurationPropertyDescriptorProvider
    {
        /// <summary>
        /// Sets the property back to its default when it holds the value that is no longer valid.
        /// Returns true when it did so.
        /// </summary>
        private static bool ResetPropertyToDefaultIfInvalid(IPropertyAdapter property, object invalidValue)
        {
            if (property == null || !Equals(invalidValue, property.PropertyValue))
            {
                return false;
            }
            property.ResetToDefault();
            return true;
        }
    }
}
