/*
 * Base adapter that sits between a wrapped property adapter and external callers. Name, owner,
 * browsability, enable and read-only state are forwarded unchanged. Type, value and type converter
 * are virtual, so subclasses can present a different form of the value. Writes are validated and
 * then passed to the wrapped adapter's SetValueWithoutCommand, and every rejection surfaces as a
 * UserException carrying a message id.
 */
using System;
using System.ComponentModel;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.CommonServices;

namespace Siemens.Welrator.Tech.TmBase.Openness
{
   internal class TechnologicalParameterValueProperty : IPropertyAdapter
   {
      /// <summary>
      /// The wrapped adapter that holds the stored value; subclasses read and write it directly to
      /// bypass their own conversion.
      /// </summary>
      protected readonly IPropertyAdapter Property;

      public TechnologicalParameterValueProperty(IPropertyAdapter property)
      {
         Property = property;
      }

      public bool Browsable
      {
         get { return Property.Browsable; }
      }

      public bool Enable
      {
         get { return Property.Enable; }
      }

      public string PropertyName
      {
         get
         {
            return Property.PropertyName;
         }
      }

      public object PropertyOwner
      {
         get { return Property.PropertyOwner; }
      }

      public virtual Type PropertyType
      {
         get { return Property.PropertyType; }
      }

      public virtual object PropertyValue
      {
         get { return Property.PropertyValue; }
         set
         {
            // Validate throws on a rejected value, so nothing is written in that case.
            Validate(value);

            Property.SetValueWithoutCommand(value);
         }
      }

      public bool ReadOnly
      {
         get { return Property.ReadOnly; }
      }

      public virtual System.ComponentModel.TypeConverter TypeConverter
      {
         get
         {
            // Returns a new plain converter on each read; only subclasses that override this
            // expose the wrapped property's converter.
            return new System.ComponentModel.TypeConverter();
         }
      }

      public object TypeEditor
      {
         get { return null; }
      }

      public event EventHandler<PropertyAdapterUpdateEventArgs> PropertyChanged;

      public object GetService(Type serviceType)
      {
         return null;
      }

      public void SetValueWithoutCommand(object value)
      {
         // Goes through the virtual PropertyValue, so a subclass's conversion (scaling, device
         // item) applies to this write as well.
         PropertyValue = value;
      }

      protected static void CheckForNull(object value)
      {
         if (value == null)
         {
            ThrowUserException("Msg_NullValueNotAllowed");
         }
      }

      protected virtual void Validate(object value)
      {
         // IsInstanceOfType returns false for null, so null is rejected here with the
         // invalid-value message unless a subclass checks for it first.
         if (!PropertyType.IsInstanceOfType(value))
         {
            ThrowUserException("Msg_InvalidParameterValue");
         }
      }

      protected static void ThrowUserException(string messageId)
      {
         // All failures go through this method, using the feedback service name and the given
         // message id.
         throw new UserException("TechModulesFeedbackService", messageId);
      }
   }
}
