/*
 * Supplies the selectable values of an enum property: a fixed table maps unit strings to resource
 * keys, and Items turns each entry into an EnumItem whose text is a MultiLanguageString resolved
 * through ucResources.
 */
using Siemens.Automation.Basics;
using Siemens.Welrator.Tech.Framework.Property;
using Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Siemens.Welrator.Tech.EasyMotionControl.Helpers
{
    /// <summary>
    /// List of possible values for the LabelUnits enum property.
    /// </summary>
    class LabelUnitsCache : EnumNoDefaultErrorInfoCalculator, IEnumPropertyData
    {
        /// <summary>
        /// The keys keep their single quotes, so the stored value for millimetres is the quoted
        /// string 'mm', quotes included.
        /// </summary>
        internal static readonly Dictionary<IConvertible, string> LabelUnitsDictionary = new Dictionary<IConvertible, string>()
        {
            { "'mm'", "S_UNIT_MM" },
            { "'inch'", "S_UNIT_INCH" },
            { "'deg'", "S_UNIT_GRAD" }
        };

        private List<EnumItem> m_LabelUnitsResult;

        public IEnumerable<IEnumItem> Items
        {
            get
            {
                // The list is built on the first read only, and later reads return the same cached
                // list.
                if (m_LabelUnitsResult == null)
                {
                    m_LabelUnitsResult = LabelUnitsDictionary.Select((entry) => new EnumItem(entry.Key, new MultiLanguageString(entry.Value, typeof(ucResources)))).ToList();
                }
                return m_LabelUnitsResult;
            }
        }
    }
}
