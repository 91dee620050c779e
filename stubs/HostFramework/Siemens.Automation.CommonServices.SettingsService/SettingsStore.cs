// Part of the stand-in for the host framework.
using System.Collections.Generic;
using Siemens.Automation.Basics;

namespace Siemens.Automation.CommonServices.SettingsService
{
    /// <summary>
    /// The settings service (the host's DLC Siemens.Automation.CommonServices.SettingsService, registered with
    /// <see cref="Register"/>): settings by id, kept in memory; every template exists.
    /// </summary>
    public class SettingsStore : StandInDlc, ISettingsService
    {
        public const string DlcId = "Siemens.Automation.CommonServices.SettingsService";

        private readonly Dictionary<string, object> m_Values = new Dictionary<string, object>();

        public static void Register() => DlcManager.Register(DlcId, typeof(SettingsStore));

        public dynamic AddSettingChangedEventHandler(params object[] args) => null;

        public dynamic CreateSetting(params object[] args)
        {
            if (args.Length > 0 && args[0] is string id && !m_Values.ContainsKey(id))
            {
                m_Values[id] = null;
            }
            return null;
        }

        public T GetValue<T>(string settingPath) => settingPath != null && m_Values.TryGetValue(settingPath, out object value) && value is T ? (T)value : default(T);

        /// <summary>No setting of the store carries further info.</summary>
        public ISettingInfo GetSettingInfo(string settingPath) => null;

        public dynamic SetValue(params object[] args)
        {
            if (args.Length > 1 && args[0] is string id)
            {
                m_Values[id] = args[1];
            }
            return null;
        }

        public dynamic SettingExists(params object[] args) => args.Length > 0 && args[0] is string id && m_Values.ContainsKey(id);

        /// <summary>A node exists once a setting below it does.</summary>
        public dynamic SettingNodeExists(params object[] args)
        {
            string node = args.Length > 0 ? args[0] as string : null;
            foreach (string id in m_Values.Keys)
            {
                if (node != null && id.StartsWith(node))
                {
                    return true;
                }
            }
            return false;
        }

        public dynamic TemplateExists(params object[] args) => true;
    }
}
