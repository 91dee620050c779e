/*
 * Builds the entries for a language list: a blank entry first, then one entry per culture the
 * project's culture manager reports as used, then a trailing user-defined entry. ToString returns
 * only the display text, so a list control can show each entry as it is. The culture manager is
 * reached by following the config object's link to the project and asking that object as a service
 * provider.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.HwConfiguration.Basics.Basics;
using Siemens.Welrator.OpcUa.Resources;

namespace Siemens.Welrator.OpcUa.UserInterface.PropertyViewControl.View
{
    internal class LanguageAndLocaleId
    {
        /// <summary>
        /// Display text; for a culture it is that culture's native name.
        /// </summary>
        public readonly string Language;
        /// <summary>
        /// Culture name such as "de-DE"; empty for the leading blank entry and the trailing
        /// user-defined entry.
        /// </summary>
        public readonly string LocaleId;

        public LanguageAndLocaleId(string lang, string loca)
        {
            Language = lang;
            LocaleId = loca;
        }

        public override string ToString()
        {
            return Language;
        }

        public static List<LanguageAndLocaleId> GetLanguagesList(IConfigObject configObject)
        {
            // The blank entry is added before the null check, so a null config object still yields
            // a one-item list.
            var languagesList = new List<LanguageAndLocaleId> { new LanguageAndLocaleId(string.Empty, string.Empty) };
            if (configObject == null) return languagesList;

            var cultureManager = LanguageAndLocaleId.GetCultureManager(configObject);
            // A missing culture manager or a null culture list adds no culture entries, but the
            // user-defined entry is still appended.
            IList<CultureInfo> usedCultures = cultureManager?.GetUsedCultures();
            if (usedCultures != null)
            {
                foreach (CultureInfo cultureInfo in usedCultures)
                {
                    languagesList.Add(new LanguageAndLocaleId(cultureInfo.NativeName, cultureInfo.Name));
                }
            }

            // This enables to insert a new entry in the combobox list.. (Add the "User defined" entry to the combobox list)
            languagesList.Add(new LanguageAndLocaleId(PropertyPage.option_AddUserDefined, string.Empty));

            return languagesList;
        }

        private static ICultureManager GetCultureManager(IConfigObject configObject)
        {
            // Only the first object of the link lookup is used; a null or empty result means no
            // culture manager.
            var item = ((IConfigObject)configObject.ConfigObject).LinkAccess.GetObjects("LinkNavigator", "GetProjectStatic");
            IConfigBase configBase = null;
            if (item != null && item.Count != 0)
                configBase = item[0];
            return (configBase != null ? ((IServiceProvider)configBase).GetService(typeof(ICultureManager)) : null) as ICultureManager;
        }
    }
}
