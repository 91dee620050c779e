// Part of the stand-in for the host framework.
using System;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.HwConfiguration.Basics.Basics
{
    /// <summary>
    /// The hardware configuration's facade, loaded as DLC "Siemens.Welrator.HwConfiguration.Basics.Basics.EvvazaBasicsFacade":
    /// the configuration object of a project object is the object's nearest ancestor (or itself) of type "Plc";
    /// its attributes are the object's attributes.
    /// </summary>
    public class EvvazaBasicsFacade : IEvvazaBasicsFacade
    {
        public dynamic LinkNavigator { get; set; }

        /// <summary>The configuration object of the given project object, or null when it lies in no controller.</summary>
        public dynamic GetConfigObject(params object[] args)
        {
            CoreObject current = args != null && args.Length > 0 ? args[0] as CoreObject : null;
            while (current != null && !current.IsTypeOf("Plc"))
            {
                current = current.Parent;
            }
            return current == null ? null : new ControllerConfigObject(current);
        }
    }

    /// <summary>A controller seen by the hardware configuration.</summary>
    public class ControllerConfigObject : IConfigObject, IConfigBase
    {
        public ControllerConfigObject(CoreObject coreObject)
        {
            CoreObject = coreObject;
            AttributeAccess = new ConfigAttributeAccess(coreObject);
        }

        public CoreObject CoreObject { get; }

        public dynamic AttributeAccess { get; set; }

        public dynamic BaseActions { get; set; }

        public dynamic ConfigObject { get; set; }

        public dynamic LinkAccess { get; set; }

        public object GetService(Type serviceType) => serviceType.IsInstanceOfType(this) ? this : null;
    }

    /// <summary>Reads the attributes of a controller.</summary>
    public class ConfigAttributeAccess
    {
        private readonly CoreObject m_CoreObject;

        public ConfigAttributeAccess(CoreObject coreObject)
        {
            m_CoreObject = coreObject;
        }

        /// <summary>The attribute's value converted to T, or the default when it is missing or not convertible.</summary>
        public T GetAnyAttribute<T>(string name, AttributeAccessCode accessCode, T defaultValue)
        {
            object value = m_CoreObject.GetAttribute(name);
            if (value == null)
            {
                return defaultValue;
            }
            try
            {
                return (T)Convert.ChangeType(value, typeof(T), System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
                return defaultValue;
            }
        }

        public T GetAttribute<T>(string name) => GetAnyAttribute(name, new AttributeAccessCode(), default(T));

        /// <summary>The properties of an attribute; text attributes belong to the category "Comment".</summary>
        public ConfigAttributeProperties GetAttributeProperties(string name) => new ConfigAttributeProperties(name);
    }

    /// <summary>The properties of a configuration attribute.</summary>
    public class ConfigAttributeProperties
    {
        public ConfigAttributeProperties(string name)
        {
            Info = new ConfigAttributeInfo { Name = name, TextCategory = new ConfigTextCategory { FullName = "Siemens.Automation.TextCategories." + name } };
        }

        public ConfigAttributeInfo Info { get; }
    }

    public class ConfigAttributeInfo
    {
        public string Name { get; set; }

        public ConfigTextCategory TextCategory { get; set; }
    }

    public class ConfigTextCategory
    {
        public string FullName { get; set; }
    }
}
