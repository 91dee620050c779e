/*
 * Converts label values for display: a MultiLanguageString target gets the value back unchanged,
 * any other target gets its ToString text, and null stays null.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using Siemens.Automation.Basics;
using Siemens.Welrator.Tech.TechModules.Resources;

internal sealed class LabelTypeConverter : TypeConverter
{
	public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
	{
		return (destinationType == typeof(string)) || (destinationType == typeof(MultiLanguageString));
	}

	public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
	{
		if (value == null)
		{
			return null;
		}
		if (destinationType == typeof(MultiLanguageString))
		{
			// Returned as given, with no conversion or type check.
			return value;
		}
		return value.ToString();
	}
}
