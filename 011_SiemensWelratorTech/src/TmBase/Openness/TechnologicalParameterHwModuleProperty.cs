/*
 * Exposes a hardware module parameter as a device item object for external access, while the
 * underlying property stores the module's core object. A read takes the stored value, reduces it
 * to a core object and converts that to a device item browsable through a support DLC loaded from
 * the working context. A write does the reverse and passes the core object to the base setter,
 * which runs this class's Validate before storing the value without a command. Validation uses the
 * underlying property's value-validation service in place of the base type check.
 */
using System.Globalization;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.HwConfiguration.Basics.Basics;
using Siemens.Welrator.HwConfiguration.Basics.Services.Openness;
using Siemens.Welrator.Tech.Framework;
using Siemens.Welrator.Tech.TmBase.Utilities;

namespace Siemens.Welrator.Tech.TmBase.Openness
{
   internal class TechnologicalParameterHwModuleProperty : TechnologicalParameterValueProperty
   {
      const string EvvazaOpennessBrowsableSupportDlcID = "Siemens.Welrator.HwConfiguration.Basics.Services.Openness.EvvazaOpennessBrowsableSupport";

      readonly IWorkingContext m_WorkingContext;
      IEvvazaOpennessBrowsableSupport m_EvvazaOpennessBrowsableSupport;

      public TechnologicalParameterHwModuleProperty(IPropertyAdapter property, IWorkingContext workingContext) : base(property)
      {
         m_WorkingContext = workingContext;
      }

      /// <summary>
      /// Loaded on first use and cached, so the DLC lookup happens once per instance.
      /// </summary>
      IEvvazaOpennessBrowsableSupport EvvazaOpennessBrowsableSupport => m_EvvazaOpennessBrowsableSupport
                                                                    ?? (m_EvvazaOpennessBrowsableSupport =
                                                                       m_WorkingContext
                                                                          .LoadDlc<IEvvazaOpennessBrowsableSupport>(
                                                                             EvvazaOpennessBrowsableSupportDlcID));

      public override object PropertyValue
      {
         get
         {
            object value = base.PropertyValue;
            if (value == null)
            {
               return null;
            }

            IConfigBase configBase;
            // The stored value may already be a core object, or a browsable whose config base
            // supplies one; anything else yields null.
            var coreObject = value as ICoreObject ??
                             ((value as IBrowsable).TryGetConfigBase(out configBase) ? configBase.CoreObject : null);
            return coreObject == null
               ? null
               : EvvazaOpennessBrowsableSupport.GetOpennessDeviceItemBrowsable(coreObject);
         }
         set
         {
            CheckForNull(value);

            var browsableDeviceItem = value as IBrowsable;
            if (browsableDeviceItem == null)
            {
               // ThrowUserException always throws, so a value that is not browsable never reaches
               // the lookup below.
               ThrowUserException("Msg_InvalidParameterValue");
            }

            ICoreObject coreObject;
            // False means the browsable could not be mapped to a core object, and that is reported
            // with the same invalid-value message.
            if (EvvazaOpennessBrowsableSupport.GetOpennessDeviceItemInformation(browsableDeviceItem, out coreObject))
            {
               base.PropertyValue = coreObject;
            }
            else
            {
               ThrowUserException("Msg_InvalidParameterValue");
            }
         }
      }

      protected override void Validate(object value)
      {
         CheckForNull(value);

         // Without this service any non-null value passes, because the base type check is not
         // called.
         var propertyValidateValue = Property.GetService(typeof (IPropertyValidateValue)) as IPropertyValidateValue;
         if (propertyValidateValue != null)
         {
            var errorInfo = new TfRolloutInfo();
            // A value is rejected when the service returns false, or when it returns true but
            // reports an error state through errorInfo.
            if (!propertyValidateValue.ValidateValue(value,
                  new PETypeDescriptorContext(null, Property), CultureInfo.InvariantCulture, errorInfo)
                  || errorInfo.ErrorState == ErrorState.Error)
            {
               ThrowUserException("Msg_InvalidParameterValue");
            }
         }
      }

      public override System.ComponentModel.TypeConverter TypeConverter
      {
         // Uses the wrapped property's converter rather than the plain one the base class creates.
         get
         {
            return Property.TypeConverter;
         }
      }
   }
}
