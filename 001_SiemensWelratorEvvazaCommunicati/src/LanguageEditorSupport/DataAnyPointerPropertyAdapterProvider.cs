/*
 * Creates a shared any-pointer property container and an adapter for each start, length or
 * data-type property, replacing whatever the dictionary held under that name. The first call to
 * SetUpAnyPointerPropertyAdapter creates the container and adds it to the dictionary under the
 * container name, and later calls reuse it. Each new adapter is registered with the container and
 * in the dictionary. ResourceManager has to be set before a data-type property is handled, or
 * SetRessourceManager throws ArgumentNullException.
 */
using System;
using Siemens.Automation.Basics.DataBinding;
using System.Collections.Generic;
using System.Resources;
using System.Globalization;
using Siemens.Welrator.Evvaza.Communications._Enums;

namespace Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport
{
	public class DataAnyPointerPropertyAdapterProvider
	{
		public DataAnyPointerPropertyAdapterProvider(IWizardPropertyPageSupport propertyPageSupport, string containerName)
		{
			if (containerName == null)
			{
				throw new ArgumentNullException("containerName");
			}

			m_PropertyPageSupport = propertyPageSupport;
			m_PropContainerName = containerName;
		}

		internal void SetUpAnyPointerPropertyAdapter(string name, IWizardPropertyPageSupport propertyPageSupport, IDictionary<string, IPropertyAdapter> technoPropertyAdapterDict)
		{
			// A null name or dictionary returns without changing anything.
			if (name == null || technoPropertyAdapterDict == null)
			{
				return;
			}

			if (m_AnyPointerContainer == null)
			{
				// Built with the propertyPageSupport argument of this first call, while the
				// adapters below use the instance given to the constructor.
				m_AnyPointerContainer = new DataAnypointerPropertyContainer(m_PropContainerName, propertyPageSupport);

				technoPropertyAdapterDict.Add(m_PropContainerName, m_AnyPointerContainer);
			}

			IPropertyAdapter originalAdapter;
			technoPropertyAdapterDict.TryGetValue(name, out originalAdapter);
			// The old entry is removed so the Add at the end can insert the replacement. A name
			// that matches none of the cases below is left with no entry.
			if (originalAdapter != null)
			{
				technoPropertyAdapterDict.Remove(name);
			}

			IDataAnyPointerPropertyAdapter anyPointerAdapter = null;

			const string c_RegStr_Start = "(?<start>((P#)[MIE] *((([1-9]+[0-9]*)+)|([0-9]))\\.[0-7])|((P#)DB *[1-9]+[0-9]*\\.DBX *((([1-9]+[0-9]*)+)|([0-9]))\\.[0-7]))";
			const string c_RegStr_Len = "(?<length>(\\d(_?\\d)*))";
			const string c_RegStr_Adress = "((([1-9]+[0-9]*)+)|([0-9]))\\.[0-7]";

			// Case-insensitive substring tests run in the order start, length, datatype, and the
			// first match wins, so "StartLength" gets a start adapter.
			if (name.ToLower(CultureInfo.InvariantCulture).Contains("start"))
			{
				anyPointerAdapter = new DataAnypointerPropertyAdapterStart(m_PropertyPageSupport, name, m_AnyPointerContainer);
				anyPointerAdapter.SetRegexPattern(c_RegStr_Start);
				anyPointerAdapter.AnyPointerAdapterType = AnyPointerAdapterType.StartValue;
			}
			else if (name.ToLower(CultureInfo.InvariantCulture).Contains("length"))
			{
				anyPointerAdapter = new DataAnypointerTextBoxPropertyAdapter(m_PropertyPageSupport, name, m_AnyPointerContainer);
				// Length text is digits, optionally separated by single underscores, e.g. "1_000".
				anyPointerAdapter.SetRegexPattern(c_RegStr_Len);
				anyPointerAdapter.AnyPointerAdapterType = AnyPointerAdapterType.LengthValue;
			}
            else if (name.ToLower(CultureInfo.InvariantCulture).Contains("datatype"))
            {
                // The combo-box adapter gets no regex pattern because its value comes from the
                // fixed list.
                DataAnyPointerComboBoxPropertyAdapter dataTypeAdapter = new DataAnyPointerComboBoxPropertyAdapter(m_PropertyPageSupport, name, m_AnyPointerContainer);
                dataTypeAdapter.AnyPointerAdapterType = AnyPointerAdapterType.TypeValue;
                dataTypeAdapter.SetRessourceManager(this.ResourceManager);
                anyPointerAdapter = dataTypeAdapter;
            }
			

			if (anyPointerAdapter == null)
			{
				return;
			}

			anyPointerAdapter.SetPropertyName(name);
			// Every adapter made here is mandatory and string-typed.
			anyPointerAdapter.Mandatory = true;
			anyPointerAdapter.SetPropertyType(typeof(string));

			m_AnyPointerContainer.AddIDataAnyPointerAdapter(anyPointerAdapter);
			technoPropertyAdapterDict.Add(name, anyPointerAdapter);
		}

		private DataAnypointerPropertyContainer m_AnyPointerContainer;
		private readonly string m_PropContainerName;
		private readonly IWizardPropertyPageSupport m_PropertyPageSupport;

		public ResourceManager ResourceManager
		{
			get;
			set;
		}
	}
}
