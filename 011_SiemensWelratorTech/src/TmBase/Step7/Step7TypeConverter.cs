/*
 * Converts values of one Step7 operand type, chosen by type name at construction, between their
 * .NET representation and Step7 literal text. Conversion to text writes literals such as
 * T#1S500MS, quoted strings, FC and DB block numbers, TRUE/FALSE, and reals normalized by
 * NormalizeReal. Conversion to the system type, and ConvertFrom, accept only strings. The text is
 * parsed and checked by the injected ISyntaxCheck, and the result is picked from the parsed
 * IInitInfo by operand type. Failures surface as TypeConversionException, with a localized message
 * where the syntax check provides one.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Text.RegularExpressions;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.Lang.API.TypeSystem;
using Siemens.Welrator.PlcLanguages.PLInterface;

namespace Siemens.Welrator.Tech.TmBase.Step7
{
    /// <summary>
    /// TypeConverter between SystemType and Step7 type.
    /// </summary>
    sealed public class Step7TypeConverter : TypeConverter
    {
        /// <summary>
        /// Parses and checks literal text; used only by ParseS7Literal.
        /// </summary>
        private readonly ISyntaxCheck m_SyntaxCheck;

        public TypeClass OperandType { get; private set; }
        public System.Type SystemType { get; private set; }

        public Step7TypeConverter(string typeName, ISyntaxCheck syntaxCheck)
        {
            // Unknown type names throw TypeConversionException from Step7TypeDescriptor; names
            // starting with String or WString resolve to the String type.
            OperandType = Step7TypeDescriptor.GetOperandType(typeName);
            SystemType = Step7TypeDescriptor.GetSystemType(OperandType);
            m_SyntaxCheck = syntaxCheck;
        }

        /// <summary>
        /// Determines whether this converter can convert an object to the given destination type.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides
        /// a format context.</param>
        /// <param name="destinationType">A <see cref="Type"/> that represents the type you want to convert to.</param>
        /// <returns>
        /// True if this converter can perform the conversion; otherwise, false.
        /// </returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, System.Type destinationType)
        {
            // No other destination, not even another numeric type, is reported as supported.
            return destinationType == typeof(string) ||
                   destinationType == SystemType;
        }

        /// <summary>
        /// Converts the given value object to the specified destination type.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides
        /// a format context.</param>
        /// <param name="culture">A <see cref="CultureInfo"/>. If null is passed,
        /// the current culture is assumed.</param>
        /// <param name="value">The <see cref="Object"/> to convert.</param>
        /// <param name="destinationType">The <see cref="Type"/> to convert the <paramref name="value"/> parameter to.</param>
        /// <returns>
        /// An <see cref="Object"/> that represents the converted value.
        /// </returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value,
                                         System.Type destinationType)
        {
            // For a String operand, SystemType is string, so a string destination takes the first
            // branch and returns the text as given instead of quoting it; every other destination
            // produces literal text.
            return destinationType == SystemType ? ConvertToSystemType(value) : ConvertToSplString(value);
        }

        /// <summary>
        /// Determines whether this converter can convert an object in the given source type to the native type of the converter.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
        /// <param name="sourceType">A <see cref="Type"/> that represents the type you want to convert from.</param>
        /// <returns>
        /// True if this converter can perform the conversion; otherwise, false.
        /// </returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string);
        }

        /// <summary>
        /// Converts the given object to the converter's native type.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides
        /// a format context.</param>
        /// <param name="culture">A <see cref="CultureInfo"/>. If null is passed,
        /// the current culture is assumed.</param>
        /// <param name="value">The <see cref="Object"/> to convert.</param>
        /// <returns>
        /// An <see cref="Object"/> that represents the converted value.
        /// </returns>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // Only string input is converted; ConvertToSystemType throws for anything else.
            return ConvertToSystemType(value);
        }


        private string ConvertToSplString(object value)
        {
            // Time values are a double in the same unit ParseS7Literal returns; the unboxing cast
            // throws InvalidCastException for any other boxed type.
            if (this.OperandType == TypeClass.Time)
            {
                string splTimeValue = "T#";
                double doubleValue = (double)value;
                if (doubleValue < 0)
                {
                    splTimeValue += "-";
                    doubleValue = System.Math.Abs(doubleValue);
                }

                // Whole seconds and the fraction are written separately: 1.5 gives T#1S500MS,
                // -0.25 gives T#-250MS, and 0 gives T#0S, because the S part is kept when there is
                // no fraction.
                double seconds = System.Math.Floor(doubleValue);
                double milliseconds = doubleValue - seconds;
                if (seconds != 0 || milliseconds == 0)
                {
                    splTimeValue += String.Format("{0:F0}", seconds) + "S";
                }
                if (milliseconds != 0)
                {
                    // The fraction is rounded to whole milliseconds, so 0.0004 gives T#0MS.
                    splTimeValue += ((int)System.Math.Round(milliseconds * 1000)) + "MS";
                }
                return splTimeValue;
            }

            if (this.OperandType == TypeClass.String || this.OperandType == TypeClass.WString)
            {
                // String and WString values are wrapped in single quotes, formatted with the
                // invariant culture.
                return String.Format(CultureInfo.InvariantCulture, "'{0}'", value);
            }
            if (this.OperandType == TypeClass.Block_FC)
            {
                return "FC " + value;
            }
            if (this.OperandType == TypeClass.Block_DB)
            {
                return "DB " + value;
            }
            if (this.OperandType == TypeClass.Bool)
            {
                // Bool values are written in upper case, so true becomes TRUE.
                return value.ToString().ToUpper(CultureInfo.InvariantCulture);
            }
            // Only boxed float or double values are normalized; other numeric types go straight to
            // the invariant-culture output below.
            if ((value is float || value is double))
            {
                value = NormalizeReal(value);
                // A normalized result made only of digits gets ".0" appended so it still reads as
                // a real literal.
                if (Regex.IsMatch(value.ToString(), @"^\d+$")) // must be a float!
                {
                    value = value + ".0";
                }
            }

            // IConvertible values are formatted with the invariant culture; others use their own
            // ToString.
            return (value as IConvertible)?.ToString(CultureInfo.InvariantCulture) ?? value.ToString();
        }

        private object ConvertToSystemType(object value)
        {
            // Only strings are accepted, whatever the destination; a boxed number throws here.
            if (!(value is string))
            {
                throw new TypeConversionException("type conversion error.");
            }

            if (value.GetType() == SystemType && this.OperandType != TypeClass.String)
                return value;

            return ParseS7Literal(value.ToString());
        }

        private object ParseS7Literal(string literal)
        {
          
            // String operands are returned unparsed, with any quotes left in place.
            if (this.OperandType == TypeClass.String)
            {
                return literal;
            }
            
            IInitInfo initInfo;
            // First step: the syntax check parses the text for the operand type into initInfo; on
            // failure, a localized parse message naming the literal is thrown.
            if (!m_SyntaxCheck.InitValue(literal, this.OperandType, out initInfo))
            {
                // Invalid S7 literal.
                string msg = new MultiLanguageString(
                                 "BL_PARSE_1064",
                                 "Siemens.Welrator.Lang.BlockLogic",
                                 "Siemens.Welrator.PlcLanguages.BlockLogic.FeedbackBlocklogic", 
                                 "0",
                                 literal).ToString();
                throw new TypeConversionException(msg);
            }
            ErrorInfo err;
            // Second step: the parsed constant is checked over the whole literal length from
            // position 0; a typed value is returned only on success.
            if (m_SyntaxCheck.CheckConstant(0, initInfo, this.OperandType, literal.Length, out err))
            {
                switch (this.OperandType)
                {
                    case TypeClass.Real:
                        return initInfo.RealVal;
                    case TypeClass.DWord:
                        return initInfo.DwordVal;
                    case TypeClass.Bool:
                        return initInfo.BoolValue;
                    case TypeClass.Byte:
                        // A negative value for Byte returns null instead of a byte.
                        if (IsNegativeIntegerValue(initInfo.ValueString))
                        {
                            return null;
                        }
                        return initInfo.ByteValue;
                    case TypeClass.DInt:
                        return initInfo.DintVal;
                    case TypeClass.Int:
                        // Int values are read from the 32-bit field and narrowed to short.
                        return (short)initInfo.DintVal;
                    case TypeClass.LInt:
                        return initInfo.LIntVal;
                    case TypeClass.LReal:
                        return initInfo.LRealVal;
                    case TypeClass.Time:
                    case TypeClass.TimeSpan:
                        double timetoSec;
                        // The integer result is divided by 1000 into a double: a DintVal of 1500
                        // gives 1.5, which ConvertToSplString writes back as T#1S500MS.
                        if (literal.Trim().ToLower(CultureInfo.InvariantCulture).StartsWith("t"))
                        {
                            timetoSec = (int)initInfo.DintVal / (double)1000;
                        }
                        else
                        {
                            timetoSec = (int)initInfo.DintVal / (double)1000;
                        }                       
                        return timetoSec;
                    case TypeClass.LWord:
                        return initInfo.LWordVal;
                    case TypeClass.Pointer:
                        return initInfo.PointerVal;
                    case TypeClass.SInt:
                        return initInfo.SIntValue;
                    case TypeClass.Char:
                        return initInfo.CharValue;
                    case TypeClass.UDInt:
                        return initInfo.UDintVal;
                    case TypeClass.UInt:
                    case TypeClass.HwSubmodule:
                        return initInfo.UIntVal;
                    // DB and FC block numbers are read from UIntVal, like UInt.
                    case TypeClass.Block_DB:
                        return initInfo.UIntVal;
                    case TypeClass.Block_FC:
                        return initInfo.UIntVal;
                    case TypeClass.ULInt:
                        return initInfo.ULIntVal;
                    case TypeClass.USInt:
                        return initInfo.USIntValue;
                    case TypeClass.Word:
                        return initInfo.WordVal;
                    default:
                        // Reached for operand types without a case here, such as WChar, after the
                        // syntax check has already accepted the literal.
                        throw new TypeConversionException($"unknown type '{this.OperandType}'."); // type conversation failed!

                }
            }
            // Syntax error
            string message = new MultiLanguageString(
                                err.HelpId, 
                                "Siemens.Welrator.Lang.BlockLogic",
                                "Siemens.Welrator.PlcLanguages.BlockLogic.FeedbackBlocklogic",
                                err.Params).ToString();
            // CheckConstant failed: the message is built from the error's help id and parameters.
            throw new TypeConversionException(message);
        }


        private static bool IsNegativeIntegerValue(string valueString)
        {
            // A string that does not parse as int leaves value at 0, so it counts as not negative:
            // "-3" gives true, while "200" and "abc" give false.
            int.TryParse(valueString, out var value);
            return value < 0;
        }

        /// <summary>
        /// Turns a real into Step7 text with at most seven significant digits, a dot as decimal
        /// separator, and exponent form outside a range. Traced through the steps below: 1234.5
        /// gives 1234.5, 0.001 gives 0.001, 1234567 gives 1.234567E+6, 1E+20 gives 1.0E+20, 1E-05
        /// gives 0.00001, and 0.123456789 gives 1.234568E-1. Text that does not parse as a double
        /// in the current culture is returned unchanged.
        /// </summary>
        internal static String NormalizeReal(object doubleObject)
        {
            if (doubleObject == null )
            {
                throw new ArgumentNullException(nameof(doubleObject));
            }
            string doubleStr = doubleObject.ToString();

            double dblValue = 0;
            if(double.TryParse(doubleObject.ToString(), out dblValue))
            {                
                // Infinities keep the plain ToString text of the parsed value.
                if(double.IsPositiveInfinity(dblValue) || double.IsNegativeInfinity(dblValue))
                {
                    doubleStr = dblValue.ToString();
                }
                else
                {
                    CultureInfo ci = new CultureInfo("de-DE");
                    string sep = ci.NumberFormat.NumberDecimalSeparator;
                    // Dots are turned into the German decimal comma before parsing with German
                    // formatting, so a dot-formatted input parses as a fraction rather than as a
                    // thousands group.
                    if (double.TryParse(doubleObject.ToString().Replace(".", sep), NumberStyles.Any, new CultureInfo("de-DE"), out dblValue))
                    {
                        bool isNegative = false;
                        // Printed with German formatting, with the comma turned back into a dot,
                        // in lower case so an exponent appears as e.
                        doubleStr = dblValue.ToString(new CultureInfo("de-DE")).Replace(sep, ".").ToLower(CultureInfo.InvariantCulture); // StdLib issue 243012
                        Regex regex = new Regex(@"-?[0-9.]+[eE+-0-9]*");
                        if (regex.Match(doubleStr).Success)
                        {
                            // Zero gets its fraction right away.
                            if (doubleStr == "0")
                            {
                                return "0.0";
                            }

                            if (doubleStr.StartsWith("-"))
                            {
                                doubleStr = doubleStr.Remove(0, 1);
                                isNegative = true;
                            }

                            // The exponent, if any, is split off: 1e+20 leaves mantissa 1 and
                            // expValue 20.
                            int exponent = doubleStr.IndexOf("e");
                            string exponentStr = string.Empty;
                            int expValue = 0;
                            if (exponent != -1)
                            {
                                exponentStr = doubleStr.Substring(exponent).Remove(0, 1);
                                if ((exponent != -1) && !int.TryParse(exponentStr, out expValue))
                                {
                                    expValue = 0;
                                }
                                doubleStr = doubleStr.Substring(0, exponent);
                            }
                            if (!doubleStr.Contains("."))
                            {
                                doubleStr += ".0";
                            }
                            // deci is the position of the dot and deci2 the mantissa length
                            // including it; lastIn0 marks a mantissa below 1, such as 0.001.
                            int deci = doubleStr.IndexOf(".");
                            int deci2 = doubleStr.Length;
                            bool lastIn0 = false;
                            if (doubleStr.StartsWith("0"))
                            {
                                lastIn0 = true;
                            }
                            // Digits without the dot and without leading or trailing zeros: 0.001
                            // becomes 1 and 1234.5 becomes 12345; anz is their count.
                            doubleStr = doubleStr.Remove(deci, 1).Trim(new char[] { '0' });                            
                            int anz = doubleStr.Length;
                            // Adds the number of digits before the dot minus one: 1234.5 gives 3
                            // and 1e+20 gives 20. For a mantissa below 1, such as 0.001, it stays
                            // 0, and the leading zeros are recovered later from deci2 and anz.
                            expValue = expValue + deci - 1;

                            // More than seven digits are rounded to seven: a separator goes after
                            // the sixth digit, the number is rounded to one decimal, and the
                            // separator is removed, so 123456789 becomes 1234568.
                            if (doubleStr.Length > 7)
                            {
                                doubleStr = doubleStr.Insert(6, sep);
                                doubleStr = double.Parse(doubleStr, new CultureInfo("de-DE")).ToString("0.0", new CultureInfo("de-DE"));
                                doubleStr = doubleStr.Replace(sep, ".");
                                int deci1 = doubleStr.IndexOf('.');
                                // Rounding carried into a seventh digit before the separator, as
                                // 999999,95 becomes 1000000,0, so the count grew: deci2 drops for
                                // a mantissa below 1; otherwise the exponent rises by one.
                                if (deci1 == 7)
                                {
                                    if (lastIn0)
                                    {
                                        deci2--;
                                    }
                                    else
                                    {
                                        expValue++;
                                    }
                                }
                                doubleStr = doubleStr.Remove(deci1, 1).Trim(new char[] { '0' });
                            }
                            // Exponents above 5 use E+ notation with one digit before the dot, as
                            // in 1.0E+20.
                            if (expValue > 5)
                            {
                                doubleStr = doubleStr.Insert(1, ".");
                                if (doubleStr.EndsWith("."))
                                {
                                    doubleStr += "0";
                                }
                                doubleStr = (doubleStr + "E+") + expValue.ToString();
                            }
                            else if (expValue >= 0 && !lastIn0)
                            {
                                // For values of at least 1, zeros are padded until the dot fits
                                // after expValue+1 digits: 12345 with expValue 3 gives 1234.5, and
                                // 5 with expValue 2 gives 500.0.
                                while (doubleStr.Length < expValue + 2)
                                {
                                    doubleStr += "0";
                                }
                                doubleStr = doubleStr.Insert(expValue + 1, ".");                                
                            }
                            else if (expValue == 0)
                            {
                                // Mantissa below 1 with no exponent: deci2 - anz - 2 is the count
                                // of zeros after the dot. When the text would grow past six places
                                // it switches to exponent form, so 1234568 from 0.123456789 gives
                                // 1.234568E-1; otherwise 0.001 gives 0.001.
                                if ((doubleStr.Length + deci2) - anz - 2 > 6)
                                {
                                    expValue = 1 + anz - deci2;
                                    doubleStr = doubleStr.Insert(1, ".");
                                    if (doubleStr.EndsWith("."))
                                    {
                                        doubleStr += "0";
                                    }
                                    doubleStr = (doubleStr + "E") + expValue.ToString();
                                }
                                else if ((deci2 - anz) - 2 >= 0)
                                {
                                    doubleStr = "0." + doubleStr;
                                    for (int i = 0; i < (deci2 - anz) - 2; i++)
                                    {
                                        doubleStr = doubleStr.Insert(2, "0");
                                    }
                                }
                                else
                                {
                                    doubleStr += ".0";
                                }
                            }
                            else if (expValue >= -6 && doubleStr.Length <= 7 + expValue)
                            {
                                // Negative exponents down to -6 are written out in full when the
                                // digits fit: for 1e-05, four zeros are inserted after "0.",
                                // giving 0.00001.
                                doubleStr = "0." + doubleStr;
                                for (int j = -1; j > expValue; j--)
                                {
                                    doubleStr = doubleStr.Insert(2, "0");
                                }                                
                            }
                            else
                            {
                                // Anything else uses E notation with a signed exponent, so 1.5e-07
                                // gives 1.5E-7.
                                doubleStr = doubleStr.Insert(1, ".");
                                if (doubleStr.EndsWith("."))
                                {
                                    doubleStr += "0";
                                }
                                doubleStr = (doubleStr + "E") + expValue.ToString();
                            }
                            if (isNegative)
                            {
                                // The sign removed earlier is put back in front.
                                doubleStr = "-" + doubleStr;
                            }                            
                        }                        
                    }                    
                }
            }
            return doubleStr;
        }
    }
}
