// Part of the stand-in for the host framework.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Automation.CommonServices.SettingsService
{
    /// <summary>
    /// The settings of the project opened in the working context: the attributes of its object of type
    /// Settings, named by their paths. A setting the project does not give has the default of its type.
    /// The host registers it under the DLC id Siemens.Automation.CommonServices.SettingsService.
    /// </summary>
    public class ProjectSettingsService : ServiceDlc, ISettingsService
    {
        public T GetValue<T>(string settingPath) => GetSettingInfo(settingPath).GetDefaultValue<T>();

        public ISettingInfo GetSettingInfo(string settingPath)
        {
            CoreObject settings = CoreProject.Of(WorkingContext)?.AllObjects.FirstOrDefault(o => o.IsTypeOf("Settings"));
            return new SettingInfo(settings?.GetAttribute(settingPath));
        }

        private class SettingInfo : ISettingInfo
        {
            private readonly object m_Value;

            public SettingInfo(object value)
            {
                m_Value = value;
            }

            public T GetDefaultValue<T>()
            {
                if (m_Value == null)
                {
                    return default(T);
                }
                if (m_Value is T typed)
                {
                    return typed;
                }
                TypeConverter converter = TypeDescriptor.GetConverter(typeof(T));
                return (T)converter.ConvertFrom(null, CultureInfo.InvariantCulture, m_Value);
            }
        }

        public dynamic CreateSetting(params object[] args) => default;

        public dynamic TemplateExists(params object[] args) => default;

        public dynamic SettingNodeExists(params object[] args) => default;

        public dynamic AddSettingChangedEventHandler(params object[] args) => default;

        public dynamic SettingExists(params object[] args) => default;

        public dynamic SetValue(params object[] args) => default;

        /// <summary>The value of the setting at the path (the first argument); the default of T when the project gives none.</summary>
        public dynamic GetValue<T>(params object[] args) => GetSettingInfo(Convert.ToString(args[0])).GetDefaultValue<T>();
    }
}
