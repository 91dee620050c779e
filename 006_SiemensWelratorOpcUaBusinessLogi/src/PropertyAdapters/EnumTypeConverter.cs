/*
 * Converts values of the enum type T to and from localized text for property grids, using one map
 * from each enum value to its MultiLanguageString. The map and the list of standard values are
 * both filled by the constructors, and SetStandardValues can later replace the list. Text is
 * turned back into an enum value by trying the member name first and then the localized texts. Any
 * value that has no entry in the map is shown by its member name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Collections.Generic;
using Siemens.Automation.Basics.DataBinding;

namespace Siemens.Welrator.OpcUa.BusinessLogic.PropertyAdapters
{
    public class EnumTypeConverter<T> : TypeConverter
        where T : struct
    {
        /// <summary>
        /// Holds the display text for each value. Both directions use it: ConvertTo looks up a
        /// value's text, and ConvertFrom scans it to find the value for a text.
        /// </summary>
        private readonly IDictionary<T, MultiLanguageString> m_LanguageStrings;
        private TypeConverter.StandardValuesCollection m_StandardValuesCollection;

        internal IDictionary<T, MultiLanguageString> LanguageStrings
        {
            get { return this.m_LanguageStrings; }
        }

        public EnumTypeConverter(IDictionary<T, MultiLanguageString> enumMultiLanguageStringMap)
        {
            this.m_LanguageStrings = enumMultiLanguageStringMap;
            // With a caller-supplied map, only the map's keys become standard values, so a map
            // that covers a few members limits the drop-down to those members.
            this.m_StandardValuesCollection = new TypeConverter.StandardValuesCollection((ICollection)enumMultiLanguageStringMap.Keys.ToArray<T>());
        }

        public EnumTypeConverter(MultiLanguageString[] languageTexts)
        {
            this.m_LanguageStrings = (IDictionary<T, MultiLanguageString>)new PEDictionary<T, MultiLanguageString>();
            Array enumValues = Enum.GetValues(typeof(T));
            // Here every enum member is a standard value, even one that gets no text from
            // BuildDictionary.
            this.m_StandardValuesCollection = new TypeConverter.StandardValuesCollection((ICollection)enumValues);
            this.BuildDictionary(languageTexts);
        }

        /// <summary>
        /// Resource ids are built as resIdBase plus the member name, so "Mode_" and member "Auto"
        /// give "Mode_Auto".
        /// </summary>
        public EnumTypeConverter(string resIdBase, Type resType)
            : this(EnumTypeConverter<T>.GetValueTexts(resIdBase, resType))
        {
        }

        public void SetStandardValues(ICollection values)
        {
            // Every element must be a T. For example, three elements with one int among them give
            // OfType a count of 2 against 3, and the call throws.
            if (values.OfType<T>().Count() != values.Count)
                throw new ArgumentException("values does not contain T's!", nameof(values));
            this.m_StandardValuesCollection = new TypeConverter.StandardValuesCollection(values);
            this.OnStandardValuesChanged(EventArgs.Empty);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (value == null)
                throw new ArgumentException("value");
            // Text input is first parsed back to T under the invariant culture, so that the value
            // can then be formatted for the requested culture.
            if (value.GetType() == typeof(string) || value.GetType() == typeof(MultiLanguageString))
                value = this.ConvertFrom(context, CultureInfo.InvariantCulture, value);
            Type type = typeof(T);
            if (value.GetType() == type)
            {
                if (destinationType == type)
                    return value;
                T key = (T)value;
                MultiLanguageString multiLanguageString;
                // The invariant culture, or a value with no map entry, falls back to the enum
                // member name, which ConvertFrom can always parse back.
                if (CultureInfo.InvariantCulture.Equals(culture) || !this.m_LanguageStrings.TryGetValue(key, out multiLanguageString))
                    multiLanguageString = (MultiLanguageString)Enum.GetName(type, key);
                if (destinationType == typeof(MultiLanguageString))
                    return multiLanguageString;
                if (destinationType == typeof(string))
                    return multiLanguageString.ToString(culture);
            }
            // Reached when the value is not a T after parsing or the destination type is none of
            // the three handled here.
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(T))
                return true;
            if (destinationType == typeof(MultiLanguageString))
                return true;
            if (destinationType == typeof(string))
                return true;
            return base.CanConvertTo(context, destinationType);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(T))
                return true;
            if (sourceType == typeof(MultiLanguageString))
                return true;
            if (sourceType == typeof(string))
                return true;
            return base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value == null)
                throw new ArgumentException("value");
            Type type = value.GetType();
            // Checks run in order: a T is returned as it is, then its member name is tried, then
            // its localized text.
            if (type == typeof(T))
                return value;
            string text = null;
            if (type == typeof(string))
                text = value as string;
            if (type == typeof(MultiLanguageString))
                text = (value as MultiLanguageString).ToString(culture);
            if (text != null)
            {
                T result;
                // Enum.TryParse is case-sensitive here and also accepts numeric strings, so "2"
                // yields the value 2 even if no member has that value.
                if (Enum.TryParse<T>(text, out result))
                    return result;
                foreach (KeyValuePair<T, MultiLanguageString> languageString in (IEnumerable<KeyValuePair<T, MultiLanguageString>>)this.m_LanguageStrings)
                {
                    // Compares exactly against each text rendered in the given culture, and the
                    // first match in the map's enumeration order wins.
                    if (languageString.Value.ToString(culture).Equals(text))
                        return languageString.Key;
                }
            }
            // Text that matched nothing is reported as a format error instead of being passed to
            // the base converter.
            if (type == typeof(string) || type == typeof(MultiLanguageString))
                throw new TypeConversionException(new MultiLanguageString("TypeConverter_InvalidFormat"));
            return base.ConvertFrom(context, culture, value);
        }

        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return this.m_StandardValuesCollection;
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Exclusive means the editor offers only the standard values, with no free text entry.
        /// </summary>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        protected static MultiLanguageString[] GetValueTexts(string resIdBase, Type resType)
        {
            // Enum.GetNames returns names in the same order as Enum.GetValues, so BuildDictionary
            // pairs each text with the right member.
            string[] names = Enum.GetNames(typeof(T));
            MultiLanguageString[] multiLanguageStringArray = new MultiLanguageString[names.Length];
            for (int index = 0; index < names.Length; ++index)
            {
                string resId = resIdBase + names[index];
                multiLanguageStringArray[index] = new MultiLanguageString(resId, resType);
            }
            return multiLanguageStringArray;
        }

        private void BuildDictionary(MultiLanguageString[] languageTexts)
        {
            this.m_LanguageStrings.Clear();
            Array values = Enum.GetValues(typeof(T));
            // Pairs by position up to the shorter length. With four members and three texts, the
            // last member gets no entry and is shown by its name.
            int pairCount = values.Length < languageTexts.Length ? values.Length : languageTexts.Length;
            for (int index = 0; index < pairCount; ++index)
                this.m_LanguageStrings.Add((T)values.GetValue(index), languageTexts[index]);
        }

        private void OnStandardValuesChanged(EventArgs args)
        {
        }

        /// <summary>
        /// Compiled only into DEBUG builds; release builds drop every call to it.
        /// </summary>
        [Conditional("DEBUG")]
        private static void CheckValueString(MultiLanguageString valueString, string resId, Type resType)
        {
            if (!valueString.ForceValidation())
                throw new ArgumentException(string.Format("Failed to load resource [resId={0} typeName={1}]", resId, resType.FullName));
        }
    }
}
