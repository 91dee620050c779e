/*
 * Wraps each public property adapter of a technology object in the adapter type that fits it for
 * external parameter access. The wrapped list is built once, on the first read of Parameters, and
 * the same list is returned afterwards, so later changes to the source sequence are not seen.
 */
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.Basics.Extensions;
using Siemens.Welrator.PlcLanguages.TechnologicalService;
using Siemens.Welrator.Tech.TmBase.Model;

namespace Siemens.Welrator.Tech.TmBase.Openness
{
   internal class TechnologicalParameterProvider : ITechnologicalParameterProvider
   {
      List<IPropertyAdapter> m_Parameters;
      readonly IEnumerable<IPropertyAdapter> m_PublicProperties;
      readonly IWorkingContext m_WorkingContext;

      public TechnologicalParameterProvider(IEnumerable<IPropertyAdapter> publicProperties, IWorkingContext workingContext)
      {
         m_PublicProperties = publicProperties;
         m_WorkingContext = workingContext;
      }

      public IEnumerable<IPropertyAdapter> Parameters => m_Parameters
                                                         ??
                                                         (m_Parameters =
                                                            m_PublicProperties.Select(CreateTechnologicalParameterProperty)
                                                               .ToList());

      IPropertyAdapter CreateTechnologicalParameterProperty(IPropertyAdapter property)
      {
         // Checked first, so the module property gets the device-item wrapper even if it also
         // offers a scaled display service.
         if (property.PropertyName == "Configuration.Module")
         {
            return new TechnologicalParameterHwModuleProperty(property, m_WorkingContext);
         }

         IScaledDisplayValue scaledDisplayValue;
         // Properties with a scale factor are read and written as scaled floats; all others keep
         // their raw value and type.
         if (property.TryGetService(out scaledDisplayValue))
         {
            return new TechnologicalParameterScaledValueProperty(property, scaledDisplayValue.ScaleFactor);
         }

         return new TechnologicalParameterValueProperty(property);
      }
   }
}
