/*
 * Converts between an internal value of type T and a displayed number equal to the internal value
 * times the factor. It always uses the invariant culture and ignores the culture argument. Commas
 * in input text are turned into dots before parsing, so "1,5" is read as 1.5. With factor 0.5, an
 * internal 3 is shown as "1.5", and entering "1.5" gives 1.5 / 0.5 = 3, converted to T. The
 * display format is derived from the factor unless one is passed in.
 */
namespace Siemens.Welrator.Tech.TmBase.DataBinding.TypeConversion
{
    using Siemens.Automation.Basics;
    using Siemens.Automation.Basics.DataBinding;
    using System;
    using System.ComponentModel;
    using System.Globalization;

    internal class TypeConverterWithFactor<T> : TypeConverter, IPropertyValidateInput where T : IConvertible, IFormattable
    {
        private readonly double m_Factor;
        private readonly string m_Format;

        private CultureInfo m_CultureInfo
        {
            get
            {
                return CultureInfo.InvariantCulture;
            }
        }

        public TypeConverterWithFactor(double factor, string format = null)
        {
            this.m_Factor = factor;
            // A passed format, even an empty one, wins over the derived one.
            this.m_Format = format ?? CreateFormat(factor);
        }

        private static string CreateFormat(double factor)
        {
            // Adds one fraction digit per negative decade. Factor 0.001 gives Log10 of -3, so
            // power is -3 and the loop adds three zeros: "0.000". Factor 0.5 gives floor(-0.30) =
            // -1, so the result is "0.0".
            int power = (int)Math.Floor(Math.Log10(factor));
            // A factor of 1 or more gives power >= 0 and an empty format, which ToString treats as
            // general formatting.
            if (power >= 0)
            {
                // no format
                return string.Empty;
            }
            else
            {
                // format needed since fractions are shown
                string format = "0.";
                for (int i = 0; i > power; i--)
                {
                    format += "0";
                }
                return format;
            }
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(MultiLanguageString) || sourceType == typeof(string) || sourceType == typeof(T) || sourceType == typeof(float) || sourceType == typeof(double);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(MultiLanguageString) || destinationType == typeof(string) || destinationType == typeof(T);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            // Values already of type T are passed through without dividing by the factor.
            if (value is T)
            {
                return value;
            }

            // Any input other than T, float or double must implement IConvertible, since it is
            // cast to IConvertible to get its text.
            double number;
            bool result;
            if (value is float)
            {
                number = (float) value;
                result = true;
            }
            else if (value is double)
            {
                number = (double) value;
                result = true;
            }
            else
            {
                // Read value from input string by removing comma and parsing using culture info to get the right decimal separator
                result = double.TryParse(((IConvertible)value).ToString(m_CultureInfo).Replace(",", "."), NumberStyles.Any, m_CultureInfo, out number);
            }

            // When parsing fails, the original input is returned unchanged.
            if (result)
            {
                double internalValue = number / m_Factor;
                try
                {
                    // For an integer T, Convert.ChangeType rounds to the nearest value, so 2.6
                    // becomes 3.
                    value = Convert.ChangeType(internalValue, typeof(T), m_CultureInfo);
                }
                catch (OverflowException)
                {
                    // If the value did not fit into the type T we assume double and set the adjusted value
                    value = internalValue.ToString(m_Format, m_CultureInfo);
                }
            }
            return value;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            if (destinationType == null)
            {
                throw new ArgumentNullException("destinationType");
            }

            // This also returns a T value untouched when T is requested, so the factor applies
            // only when producing text.
            if (destinationType.IsInstanceOfType(value))
            {
                return value;
            }

            double number;
            // With factor 0.5 and format "0.0", an internal 3 gives 1.5 and then "1.5".
            if (double.TryParse(((IConvertible)value).ToString(m_CultureInfo).Replace(",", "."), NumberStyles.Any, m_CultureInfo, out number))
            {
                return (number * m_Factor).ToString(m_Format, m_CultureInfo);
            }

            // Non-numeric values fall back to their own ToString.
            return value.ToString();
        }

        #region PropertyValidateInval

        public bool ValidateInput(string inputValue, ITypeDescriptorContext typeContext, CultureInfo cultureInfo, IErrorInfo errorInfo)
        {
            double number;
            // Only checks that the text parses in the invariant culture. The factor, the range of
            // T and the comma replacement used by ConvertFrom play no part.
            return double.TryParse(inputValue, NumberStyles.Any, CultureInfo.InvariantCulture, out number);
        }
        #endregion
    }
}
