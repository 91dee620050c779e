/*
 * Adds one extra property, the block's EOM parameter data, on top of an existing IECPL property
 * container and leaves the other properties unchanged. GetPropertyContainer wraps the container it
 * is given in an IecplPropertyContainer. That wrapper answers the extra name itself and forwards
 * every other lookup, the property list, change events and read-only state to the wrapped
 * container. The extra name is served by an EomParameterDataPropertyAdapter, a string adapter that
 * also presents itself as a data-exchange attribute, so it is its own read and write publication
 * provider and its own attribute service.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.CommonServices;
using Siemens.Automation.Openness.ObjectModel;
using Siemens.Automation.Openness.ObjectModel.DataExchange;
using Siemens.Welrator.PlcLanguages.BlockLogic;
using Siemens.Welrator.Tech.TechModules.DataBinding;
using Siemens.Welrator.Tech.TmBase.Common;

namespace Siemens.Welrator.Tech.TmBase.Openness
{
   internal class IECPLPropertyContainerProvider : AbstractDlc, IIECPLPropertyContainerProvider
   {
      /// <summary>
      /// Property name the wrapper answers itself; the indexer matches it with exact,
      /// case-sensitive string equality.
      /// </summary>
      private const string EomParameterDataName = "PlcLanguages.BlockLogic.Block.EomParameterData";
      /// <summary>
      /// Attribute name reported through IAttribute.Name, which differs from the longer property
      /// name used for lookup.
      /// </summary>
      private const string MappingParameterDataName = "ParameterData";

      /// <summary>
      /// The IECPL object argument is not used; each call builds a new wrapper with its own
      /// adapter, so adapter state is not shared between calls.
      /// </summary>
      public IIecplPropertyContainer GetPropertyContainer(IIECPLObject iecplObject, IIecplPropertyContainer iecplPropertyContainer)
      {
         return new IecplPropertyContainer(iecplPropertyContainer);
      }

      class IecplPropertyContainer : IIecplPropertyContainer
      {
         readonly IIecplPropertyContainer m_BaseContainer;
         readonly IPropertyAdapter m_EomParameterDataPropertyAdapter;

         public IecplPropertyContainer(IIecplPropertyContainer baseContainer)
         {
            m_BaseContainer = baseContainer;

            // One adapter per wrapper, created up front so repeated indexer lookups return the
            // same instance.
            m_EomParameterDataPropertyAdapter = new EomParameterDataPropertyAdapter();
         }

         public IPropertyAdapter this[string name]
         {
            get
            {
               if (name == EomParameterDataName)
               {
                  return m_EomParameterDataPropertyAdapter;
               }

               // Every other name, including unknown ones, is resolved by the wrapped container.
               return m_BaseContainer[name];
            }
         }

         public IList<string> Properties
         {
            // Builds a new list on each read, with the extra name appended after the base names.
            get { return m_BaseContainer.Properties.Concat(new[] { EomParameterDataName }).ToList(); }
         }

         public event EventHandler ObjectChanged
         {
            add { m_BaseContainer.ObjectChanged += value; }
            remove { m_BaseContainer.ObjectChanged -= value; }
         }

         public void SetReadOnly(bool readOnly)
         {
            m_BaseContainer.SetReadOnly(readOnly);
         }

         public bool IsReadOnly
         {
            get { return m_BaseContainer.IsReadOnly; }
         }
      }

      class EomParameterDataPropertyAdapter : PropertyAdapter<string>, IDynamicAttribute
      {
         public EomParameterDataPropertyAdapter()
            : base(EomParameterDataName, string.Empty)
         {
         }

         /// <summary>
         /// Reports true for any attribute name.
         /// </summary>
         public bool IsDynamicAttribute(string attributeName)
         {
            return true;
         }

         public void SetTypeConverter(TypeConverter typeConverter)
         {
            m_TypeConverter = typeConverter;
         }

         public string DynamicAttributeNameWithPrefix
         {
            get { return PropertyName; }
         }

         string IAttribute.Name
         {
            get { return MappingParameterDataName; }
         }

         public IPublicationProvider ReadPublicationProvider
         {
            get { return this; }
         }

         public string PropertyAdapterName
         {
            get { return PropertyName; }
         }

         public IPublicationProvider WritePublicationProvider
         {
            get { return this; }
         }

         public IEnumerable<Type> SimpleTypes
         {
            get
            {
               yield return typeof (string);
            }
         }

         /// <summary>
         /// Returns this adapter when it implements T and null otherwise, so only interfaces on
         /// this class can be served.
         /// </summary>
         T IAttributeServiceProvider.GetService<T>()
         {
            return this as T;
         }

         public PublicationLevel PublicationLevel
         {
            get { return PublicationLevel.AfterCommit; }
         }

         public IEnumerable<string> FeatureTokens
         {
            get
            {
               yield return "DataExchange";
            }
         }

         public DataExchangeAttributeAccess Access
         {
            get { return DataExchangeAttributeAccess.OnlyInsideBlock; }
         }
      }
   }
}
