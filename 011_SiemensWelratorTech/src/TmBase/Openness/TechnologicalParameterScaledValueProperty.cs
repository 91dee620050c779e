/*
 * Presents a parameter stored as a raw integer as a float scaled by a fixed factor, and converts
 * on every read and write.
 */
using System;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.Tech.TmBase.Openness
{
   internal class TechnologicalParameterScaledValueProperty : TechnologicalParameterValueProperty
   {
      readonly double m_ScaleFactor;

      public TechnologicalParameterScaledValueProperty(IPropertyAdapter property, double scaleFactor) : base(property)
      {
         m_ScaleFactor = scaleFactor;
      }

      public override object PropertyValue
      {
         get
         {
            try
            {
               // With a raw value of 250 and a factor of 0.1, a read returns 25.0f. A null raw
               // value reads as 0, and values that cannot be converted fall back to the raw value.
               return Convert.ToSingle(Convert.ToInt32(base.PropertyValue)*m_ScaleFactor);
            }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
            {
               return base.PropertyValue;
            }
         }
         set
         {
            CheckForNull(value);

            // Only a float is accepted, not an int or a double. Writing 25.0f with a factor of 0.1
            // stores 250 converted to the property's own type, and a quotient such as 250.4 is
            // rounded when that type is integral. This path skips the base Validate.
            if (value is float)
            {
               Property.SetValueWithoutCommand(
                  Convert.ChangeType((float) value/m_ScaleFactor, Property.PropertyType));
            }
            else
            {
               ThrowUserException("Msg_InvalidParameterValue");
            }
         }
      }

      public override Type PropertyType
      {
         get
         {
            return typeof (float);
         }
      }
   }
}
