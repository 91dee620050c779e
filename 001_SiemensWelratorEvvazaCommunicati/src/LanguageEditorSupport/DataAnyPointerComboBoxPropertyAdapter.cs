/*
 * Supplies the combo-box choices for an any-pointer data type and keeps the selected text in step
 * with a requesting view. A resource manager, which can be set only once, fills a ten-entry list:
 * an empty entry first, then localized type names. The adapter acts as its own TypeConverter and
 * offers that list as an exclusive set of standard values. Reading PropertyValue asks RequestData
 * for the view's text and adopts it when it has changed, while setting it stores the text and
 * raises AnyPointerPropertyAdapterChanged. ClearCachedData empties the value, then notifies
 * through the base class while a flag makes the getter return the stored value as it is.
 */
using System;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.Evvaza.Communications._Enums;
using System.ComponentModel;
using System.Collections.Generic;
using System.Globalization;
using Siemens.Automation.CommonServices;
using System.Resources;

namespace Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport
{
	internal class DataAnyPointerComboBoxPropertyAdapter : AbstractDataAnypointerPropertyAdapter
	{
		/// <summary>
		/// Built lazily and stays null until a resource manager is available.
		/// </summary>
		private object[] m_Datatypes;
		private ResourceManager m_ResourceManager;
        /// <summary>
        /// True only while ClearCachedData raises the base change notification, so the getter skips
        /// RequestData during that call.
        /// </summary>
        private bool m_GetCachedPropteryValue;

        public DataAnyPointerComboBoxPropertyAdapter(IWizardPropertyPageSupport propertyPageSupport, string propID,
			DataAnypointerPropertyContainer propertyContainer)
			: base(propertyPageSupport, propID, propertyContainer)
		{
		}

		public override event RequestAnyPointerPropertyAdapterDataDelegate RequestData;

		public override event EventHandler AnyPointerPropertyAdapterChanged;

		/// <summary>
		/// sets the ressource manager
		/// </summary>
		/// <param name="resourceManager">the resource manager</param>
		public void SetRessourceManager(ResourceManager resourceManager)
		{
			if (resourceManager == null)
			{
				throw new ArgumentNullException("resourceManager");
			}
			// Only the first resource manager is kept, and later calls return without rebuilding
			// the list.
			if (m_ResourceManager != null)
			{
				return;
			}
			m_ResourceManager = resourceManager;
			InitDataTypes();
		}

		/// <summary>
		/// Gets the standard values.
		/// </summary>
		/// <returns></returns>
		public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			// Reads through DataTypes, so the list is built on first use if a resource manager has
			// arrived since.
			return new TypeConverter.StandardValuesCollection(DataTypes);
		}

		/// <summary>
		/// Gets a value indicating whether the List is exclusive.
		/// </summary>
		/// <returns>
		/// true if the <see cref="T:System.ComponentModel.TypeConverter.StandardValuesCollection"></see> returned from <see cref="M:System.ComponentModel.TypeConverter.GetStandardValues"></see> is an exclusive list of possible values; otherwise, false.
		/// </returns>
		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			// Exclusive, so the user can pick only listed entries.
			return true;
		}

		public object[] DataTypes
		{
			get
			{
				if (m_Datatypes == null)
				{
					// With no resource manager the field stays null, so this read returns null and
					// the next read tries again.
					InitDataTypes();
				}

				return m_Datatypes;
			}
			set
			{
				// A list assigned here is replaced if SetRessourceManager is called afterwards,
				// because that call rebuilds it.
				m_Datatypes = value;
			}
		}

		protected void InitDataTypes()
		{
			if (m_ResourceManager != null)
			{
				m_ResourceManager.GetString("AnyPointerDataType.Bool");

				m_Datatypes = new object[10];
				// Index 0 is empty so the combo box offers a blank choice ahead of the type names.
				m_Datatypes[0] = string.Empty;
				m_Datatypes[1] = m_ResourceManager.GetString("AnyPointerDataType_Bool");
				m_Datatypes[2] = m_ResourceManager.GetString("AnyPointerDataType_Byte");
				m_Datatypes[3] = m_ResourceManager.GetString("AnyPointerDataType_Char");
				m_Datatypes[4] = m_ResourceManager.GetString("AnyPointerDataType_Word");
				m_Datatypes[5] = m_ResourceManager.GetString("AnyPointerDataType_Int");
				m_Datatypes[6] = m_ResourceManager.GetString("AnyPointerDataType_Dword");
				m_Datatypes[7] = m_ResourceManager.GetString("AnyPointerDataType_DInt");
				m_Datatypes[8] = m_ResourceManager.GetString("AnyPointerDataType_Real");
				m_Datatypes[9] = m_ResourceManager.GetString("AnyPointerDataType_Time");
			}
		}

		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		/// <summary>
		/// Notifications passed in here are dropped; ClearCachedData calls base.OnPropertyChanged
		/// directly.
		/// </summary>
		public override void OnPropertyChanged(PropertyAdapterUpdateEventArgs e)
		{
		}

		public override object PropertyValue
		{
			get
			{
                if (m_GetCachedPropteryValue)
                {
                    return this.Value;
                }

				string val = this.Value;

				if (RequestData == null)
				{
					return val == null ? string.Empty : val;
				}

				// Both texts are upper-cased with the invariant culture so the comparison ignores
				// case, e.g. stored "bool" and view "BOOL" match and the stored spelling is kept.
				string loweredVal = val == null ? string.Empty : val.ToUpper(CultureInfo.InvariantCulture);

				// get data from the requesting view, take it over if it has been changed
				bool clear;
				string retVal = RequestData.Invoke(this, out clear);
				string loweredRetVal = retVal == null ? string.Empty : retVal.ToUpper(CultureInfo.InvariantCulture);
				// The view's text wins when clear is set, even if it is null, which then reads
				// back as empty. It also wins when it is non-empty and differs ignoring case. An
				// empty reply without clear keeps the stored value.
				if (clear || (loweredRetVal.Length > 0 && !loweredRetVal.Equals(loweredVal)))
				{
					val = retVal;
				}

				// Written back so later reads compare against the adopted text.
				this.Value = val;

				return val == null ? string.Empty : val;
			}
			set
			{
				// A null assignment leaves the value unchanged and raises no event.
				if (value == null)
				{
					return;
				}

				this.Value = value.ToString();

				// Raised on every non-null assignment, even when the text is unchanged.
				if (AnyPointerPropertyAdapterChanged != null)
				{
					AnyPointerPropertyAdapterChanged(this, new EventArgs());
				}
			}
		}

		public override TypeConverter TypeConverter
		{
			// Returning itself lets the grid reach the standard-values members above.
			get { return this; }
		}

		public override object GetService(Type serviceType)
		{
			if (serviceType == typeof(TypeConverter))
			{
				return this;
			}

			return base.GetService(serviceType);
		}

		public override bool ReadOnly
		{
			get
			{
				// ShowingMode makes the property read-only and also hides it, whatever the base
				// says.
				return this.ShowingMode || base.ReadOnly;
			}
			set
			{
				base.ReadOnly = value;
			}
		}

		public override bool Browsable
		{
			get
			{
				return !this.ShowingMode && base.Browsable;
			}
		}

		public override bool Valid
		{
			// Reports valid whatever text is stored.
			get { return true; }
		}

		public override void ClearCachedData()
		{
			this.Value = string.Empty;

			PropertyAdapterUpdateEventArgs updateEventArgs = new PropertyAdapterUpdateEventArgs(true, true);

			ForceValidation();

            // Set around the notification so handlers reading PropertyValue get the emptied value
            // rather than text pulled back from the view, then cleared again.
            m_GetCachedPropteryValue = true;
            base.OnPropertyChanged(updateEventArgs);
            m_GetCachedPropteryValue = false;
		}

		/// <summary>
		/// Handlers are discarded, so this event and the next one are never raised.
		/// </summary>
		public override event IsAnyPointerPropertyAdapterRequiredDelegate AnyPointerPropertyAdapterRequired
		{
			add
			{
			}
			remove
			{
			}
		}

		public override event IsAnyPointerPropertyAdapterValidValueDelegate AnyPointerPropertyAdapterValidValue
		{
			add
			{
			}
			remove
			{
			}
		}
	}
}
