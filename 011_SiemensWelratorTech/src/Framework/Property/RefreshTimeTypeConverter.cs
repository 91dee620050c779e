using System;
using System.ComponentModel;
using System.Globalization;

namespace Siemens.Welrator.Tech.Framework.Property
{
  /// <summary>
  /// Converts a refresh (cycle) time in seconds to its text and back: at most three decimals, in
  /// the culture of the editor.
  /// </summary>
  public class RefreshTimeTypeConverter : DoubleConverter
  {
    public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
    {
      if (destinationType == typeof(string) && value is double)
      {
        return ((double)value).ToString("0.0##", culture ?? CultureInfo.CurrentCulture);
      }
      return base.ConvertTo(context, culture, value, destinationType);
    }

    public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
    {
      var text = value as string;
      if (text != null)
      {
        return double.Parse(text.Trim(), NumberStyles.Float, culture ?? CultureInfo.CurrentCulture);
      }
      return base.ConvertFrom(context, culture, value);
    }
  }
}
