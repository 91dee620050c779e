// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.Basics.DataBinding.TypeConverters
{
    public class MultiLanguageStringTypeConverter : System.ComponentModel.TypeConverter
    {
    }
}
