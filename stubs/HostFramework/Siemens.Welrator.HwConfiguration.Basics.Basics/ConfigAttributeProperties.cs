// Part of the stand-in for the host framework.

namespace Siemens.Welrator.HwConfiguration.Basics.Basics
{
    /// <summary>The properties of a configuration attribute.</summary>
    public class ConfigAttributeProperties
    {
        public ConfigAttributeProperties(string name)
        {
            Info = new ConfigAttributeInfo { Name = name, TextCategory = new ConfigTextCategory { FullName = "Siemens.Automation.TextCategories." + name } };
        }

        public ConfigAttributeInfo Info { get; }
    }
}
