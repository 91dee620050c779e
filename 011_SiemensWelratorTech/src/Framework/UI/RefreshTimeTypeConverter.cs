using System;
using System.ComponentModel;
using System.Globalization;

namespace Siemens.Welrator.Tech.Framework.UI
{
  /// <summary>
  /// Shows a refresh (sample) time in seconds as text and reads it back: "0.3" for 0.3 s, in the
  /// invariant format so that the value does not depend on the user's culture.
  /// </summary>
  public class RefreshTimeTypeConverter : DoubleConverter
  {
    public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
    {
      if (destinationType == typeof(string) && value is double seconds)
      {
        return seconds.ToString("0.0##", CultureInfo.InvariantCulture);
      }
      return base.ConvertTo(context, culture, value, destinationType);
    }

    public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
    {
      if (value is string text)
      {
        return double.Parse(text.Trim().Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);
      }
      return base.ConvertFrom(context, culture, value);
    }
  }
}
