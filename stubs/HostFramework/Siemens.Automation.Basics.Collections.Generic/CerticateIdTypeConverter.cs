// Part of the stand-in for the host framework.

using System;
namespace Siemens.Automation.Basics.Collections.Generic
{
    public class CerticateIdTypeConverter : System.ComponentModel.TypeConverter
    {
    }
}
