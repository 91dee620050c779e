/*
 * Converts strings in both directions by the same rule: null becomes an empty string, and a
 * trailing ' X' marker, matched case-insensitively, is cut off so that only the text before it is
 * passed on.
 */
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using System;
using System.ComponentModel;
using System.Globalization;

namespace Siemens.Welrator.OpcUa.BusinessLogic.TypeConverters
{
    internal class OpcUaStringConverter: StringConverter
    {
        /// <summary>
        /// Two-character suffix stripped in Convert; its length is the one TwoCharacters removes.
        /// </summary>
        private const string s_ErrorMarker = " X";

        private int TwoCharacters { get; } = 2;

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
                return true;

            return base.CanConvertFrom(context, sourceType);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(string))
                return true;

            return base.CanConvertTo(context, destinationType);
        }

        /// <summary>
        /// The destination type is not consulted; the result is always the string produced by
        /// Convert.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            return Convert(value);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            return Convert(value);
        }

        /// <summary>
        /// Worked examples: 'Tag X' and 'Tag x' both become 'Tag', and 'Tag' is returned unchanged.
        /// A lone ' X' is kept as is, because removing two characters would leave a length of zero.
        /// </summary>
        private string Convert(object value)
        {
            var stringValue = (string) value;
            if (stringValue == null) // if the data from the adapter contains errors (errorInfo.PropertyValue is set by the underlying types according to the documentation of IPropertyAdapter)
                return string.Empty;

            string result = stringValue;
            // ToUpper makes the test case-insensitive, so a lower-case ' x' also counts as the
            // marker.
            if (!result.ToUpper().EndsWith(s_ErrorMarker))
                return result;

            int length = result.Length - TwoCharacters; // remove the marker from the string
            return length > 0 ? result.Remove(length) : result;
        }
    }
}
