using System;
using Siemens.Welrator.PlcLanguages.TechnologicalService;
using System.Windows.Forms;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.PlcLanguages.PLInterface;
using Siemens.Welrator.Evvaza.Communications._Interfaces;
using Siemens.Welrator.Evvaza.Communications._Enums;
using System.Collections.Generic;
using Siemens.Automation.CommonServices;
using Siemens.Welrator.Evvaza.Communications.WizardBase;
using Siemens.Automation.UI.Controls;
using System.ComponentModel;
using System.Globalization;
using System.Resources;
using Siemens.Welrator.PlcLanguages.TagService;
using Siemens.Automation.DomainServices.Interfaces;

namespace Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport
{
	/// <summary>
	/// The DefaultPropertyAdapter class is used for Editor Properties.
	/// It is derived from IPropertyAdapter.
	///
	/// Description:
	/// The class enables the live validation of a value after the value was input.
	/// </summary>
	public class DefaultPropertyAdapter : IValidationPropertyAdapter, IPropertyAdapter, IServiceProvider, IAutoCompletionService, IPropertyValidateValue
	{
		/// <summary>
		/// Set on every ValidateValue call and at the end of IsValid; after that, IsValid returns
		/// the cached m_Valid unless AlwaysCheckValue is true.
		/// </summary>
		private bool m_FirstValidated;
		private bool m_Valid = true;
		private bool m_AutoComplete = true;
		private bool m_AutoRestrict, m_CaseSensitive;

		/// <summary>
		/// m_AlwaysCheckValue as Boolean:
		/// - set to True it will always be tested if the value is valid,
		/// - set to False then if the validation was done once the value isn't tested anymore
		/// </summary>
		private bool m_AlwaysCheckValue;
		/// <summary>
		/// Guards IsValid against re-entry while it is validating with AlwaysCheckValue set. A
		/// nested call returns the last m_Valid instead of validating again.
		/// </summary>
		private bool m_CheckValueIsRunning;

		private readonly string m_PropId;
		private readonly IWizardPropertyPageSupport m_PropertyPageSupport;

		/// <summary>
		/// prefix of tech ID
		/// </summary>
		private const string TechIDPrefix = "TechFunc|";

		/// <summary>
		/// Initializes a new instance of the <see cref="DefaultPropertyAdapter"/> class.
		/// </summary>
		public DefaultPropertyAdapter(string propID, IWizardPropertyPageSupport propertyPageSupport)
		{
			// Both arguments are required because every member reads values, message cells and
			// intellisense support through them using this id.
			if (propID == null)
			{
				throw new ArgumentNullException("propID");
			}
			if (propertyPageSupport == null)
			{
				throw new ArgumentNullException("propertyPageSupport");
			}

			m_PropertyPageSupport = propertyPageSupport;
			m_PropId = propID;
		}

		/// <summary>
		/// raises the PropertyChanged event
		/// </summary>
		/// <param name="args">PropertyAdapterUpdateEventArgs</param>
		private void OnPropertyChanged(PropertyAdapterUpdateEventArgs args)
		{
			// Copies the handler before the null check, so a subscriber removed on another thread
			// cannot cause a null call.
			PropertyChanged?.Invoke(this, args);
		}

		#region IServiceProvider Members

		/// <summary>
		/// Gets the service object of the specified type.
		/// </summary>
		/// <param name="serviceType">Specifies the type of service object to get.</param>
		/// <returns>
		/// Returns IAutoCompletionSolutionProvider if so requested, else null.
		/// </returns>
		public object GetService(Type serviceType)
		{
			if (serviceType == typeof(IAutoCompletionSolutionProvider))
			{
				// The completion provider is looked up per property id. Without intellisense
				// support for this id, the call falls through and returns null.
				IIntellisenseSupport intellisenseSupport = m_PropertyPageSupport.GetIntellisenseSupport(m_PropId);
				if (intellisenseSupport != null)
				{
					return intellisenseSupport.SolutionProvider;
				}
			}
			if (serviceType == typeof(IPropertyValidateValue))
			{
				return this;
			}
			return null;
		}

		#endregion

		#region IPropertyAdapter Members

		/// <summary>
		/// Does nothing.
		/// </summary>
		public void SetValueWithoutCommand(object value)
		{
		}

		/// <summary>
		/// Gets or sets the property value, which is passed between display and editing control.
		/// </summary>
		/// <value>The property value.</value>
		public object PropertyValue
		{
			get { return m_PropertyPageSupport.GetValue(m_PropId); }
			set
			{
				// Writes and raises PropertyChanged only when the stored value differs from the
				// new one. A stored null always counts as different, so assigning null over null
				// still writes and notifies.
				object propVal = m_PropertyPageSupport.GetValue(m_PropId);
				if (propVal == null || !propVal.Equals(value))
				{
					m_PropertyPageSupport.SetValue(m_PropId, value);
					OnPropertyChanged(new PropertyAdapterUpdateEventArgs());
				}
			}
		}

		/// <summary>
		/// Gets the type converter.
		/// </summary>
		/// <value>The type converter.</value>
		public TypeConverter TypeConverter
		{
			get { return null; }
		}

		/// <summary>
		/// Gets the type editor.
		/// </summary>
		/// <value>The type editor.</value>
		public object TypeEditor
		{
			get { return null; }
		}

		public bool ReadOnly
		{
			get { return m_PropertyPageSupport.IsEnvironmentReadOnly; }
		}

		public bool Browsable
		{
			get { return true; }
		}

		public bool Enable
		{
			get { return true; }
		}

		/// <summary>
		/// gets the PropertyName
		/// </summary>
		public string PropertyName
		{
			// The grid sees the id with the "TechFunc|" prefix, while the page support is always
			// addressed with the bare m_PropId.
			get { return TechIDPrefix + m_PropId; }
		}

		public object PropertyOwner
		{
			get { return null; }
		}

		/// <summary>
		/// Gets the type of the property
		/// </summary>
		/// <value>The type of the property.</value>
		public Type PropertyType
		{
			get { return typeof(string); }
		}

		/// <summary>
		/// Occurs when [property changed].
		/// </summary>
		public event EventHandler<PropertyAdapterUpdateEventArgs> PropertyChanged;

		/// <summary>
		/// Returns the completomatic list.
		/// </summary>
		/// <returns>The completomatic list.</returns>
		public string[] RetrieveCompletomaticList()
		{
			IIntellisenseSupport intelliSupport = m_PropertyPageSupport.GetIntellisenseSupport(string.Empty);
			if (intelliSupport == null)
			{
				return null;
			}

			IIntellisenseKeyword[] keywords = new IIntellisenseKeyword[intelliSupport.Keywords.Count];
			string[] list = new string[keywords.Length];
			intelliSupport.Keywords.CopyTo(keywords, 0);
			if (keywords != null)
			{
				keywords.CopyTo(list, 0);
			}

			return list;
		}

		public bool AutoComplete
		{
			get { return m_AutoComplete; }
			set
			{
				m_AutoComplete = value;
			}
		}

		public bool AutoRestrict
		{
			set { m_AutoRestrict = value; }
			get { return m_AutoRestrict; }
		}

		public bool CaseSensitive
		{
			set { m_CaseSensitive = value; }
			get { return m_CaseSensitive; }
		}

		/// <summary>
		/// Specifies whether the value is to be validated after every change or only if the value is
		/// still invalid or not yet validated.
		/// </summary>
		public bool AlwaysCheckValue
		{
			set
			{
				m_AlwaysCheckValue = value;
			}
			get
			{
				return m_AlwaysCheckValue;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this instance is valid.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance is valid; otherwise, <c>false</c>.
		/// </value>
		public bool IsValid
		{
			get
			{
				// Once validated, the result is cached unless AlwaysCheckValue forces a new check
				// on each read.
				if (m_FirstValidated && !AlwaysCheckValue)
				{
					return m_Valid;
				}
				if (AlwaysCheckValue)
				{
					if (m_CheckValueIsRunning)
					{
						return m_Valid;
					}
					// Set only in the AlwaysCheckValue path; both paths clear it again after the
					// switch.
					m_CheckValueIsRunning = true;
				}
				object valueObject = null;
				switch (m_PropId)
				{
					case "CONNECT":
						{
							/// after changing a target technology, the CONNECT structure is now stil mixed (ConnData/ConnParam) for a short time.
							/// This leads to an empty CONNECT Paramter (valueString=""),
							/// because we access only one type of structure (like ConnData),
							/// but the current structur is maybe "mixed".
							/// (...we can't check the other structure to early! That's the reason for retrieving
							/// the empty connect parameter a short time)
							/// To solve this problem, this short time we suppress the validation. The property will be reset to valid,
							/// so we can not check correct ErrorStates. It set the property to TRUE for a short time.
							string valueString = string.Empty;

							if (PropertyValue != null)
							{
								valueString = PropertyValue.ToString();
							}

							// The value is validated only when it carries ".ConnectionData". Any
							// other CONNECT value, including the empty string, skips validation
							// and keeps the previous m_Valid.
							if (valueString.Contains(".ConnectionData"))
							{
								valueObject = (string)(WizardStringUtilities.TrimConnectParamConnectionDataSuffix(valueString));
								ValidateValue(valueObject, null, null, null);
								// Forces the result to valid whatever ValidateValue found, because
								// the mixed structure cannot be checked yet (see above).
								m_Valid = true;
							}
							break;
						}
					case "ID":
						{
							// ID is never validated here, so its m_Valid stays at its previous
							// value (initially true).
							break;
						}
					default:
						{
							// valueObject is still null here, and ValidateValue never reads
							// inputValue; the result comes only from the message cell for
							// m_PropId.
							ValidateValue(valueObject, null, null, null);
							break;
						}
				}

				m_FirstValidated = true;
				m_CheckValueIsRunning = false;
				return m_Valid;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="DefaultPropertyAdapter"/> is changed.
		/// </summary>
		/// <value><c>true</c> if changed; otherwise, <c>false</c>.</value>
		public bool Changed
		{
			get
			{
				// Any non-null stored value counts as changed, including an empty string.
				return PropertyValue != null;
			}
		}

		/// <summary>
		/// Gets the value (valid) of the ErrorState.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if [valid]; otherwise, <c>false</c>.
		/// </value>
		public bool Valid
		{
			get
			{
				return m_Valid;
			}
		}

		#endregion

		#region IValidationPropertyAdapter Members

		/// <summary>
		/// Gets or sets a value indicating whether [ignore validation].
		/// </summary>
		/// <value>
		/// 	<c>true</c> if [ignore validation]; otherwise, <c>false</c>.
		/// </value>
		public bool IgnoreValidation
		{
			set;
			get;
		}

		/// <summary>
		/// Occurs when the validation is finished.
		/// </summary>
		public event EventHandler PropertyValidated;

		/// <summary>
		/// Internal this validates the given value and
		/// sets the ErrorState, if there is a problem.
		/// If there was no Validation Problem, the ErrorState will be Green.
		/// This Validate is done for the edited property value in the grid.
		/// </summary>
		/// <param name="inputValue">The property value.</param>
		/// <param name="typeContext">The type context.</param>
		/// <param name="cultureInfo">The culture info.</param>
		/// <param name="errorInfo">The error info.</param>
		/// <returns></returns>
		public bool ValidateValue(object inputValue, ITypeDescriptorContext typeContext, CultureInfo cultureInfo, IErrorInfo errorInfo)
		{
			// Marks the adapter as validated even when called directly from the grid, so IsValid's
			// cache applies afterwards.
			m_FirstValidated = true;
			IMessageCell messageCell = m_PropertyPageSupport.GetMessageCell(m_PropId);
			// Validity comes only from the page's message cell for this id. If there is no cell,
			// the value is treated as valid and the state is Normal.
			if (messageCell == null)
			{
				// no messageCell available -> no error
				if (errorInfo != null)
				{
					errorInfo.ErrorState = ErrorState.Normal;
				}
				m_Valid = true;
				if (PropertyValidated != null)
				{
					PropertyValidated(this, EventArgs.Empty);
				}
				return true;
			}

			// With no errors counted, the value is treated as valid and the state is Normal;
			// PropertyValidated still fires.
			if (messageCell.ErrorCount > 0)
			{
				switch (messageCell.FeedbackMessageClass)
				{
					case MessageClass.Error:
					case MessageClass.InternErr:
						if (errorInfo != null)
						{
							errorInfo.ErrorState = ErrorState.Error;
							errorInfo.ErrorDescription = messageCell.TextString;
						}
						m_Valid = false;
						break;
					// A warning leaves m_Valid as it was; only Error and InternErr set it false,
					// and ProMessg sets it true.
					case MessageClass.Warning:
						if (errorInfo != null)
						{
							errorInfo.ErrorState = ErrorState.Warning;
							errorInfo.ErrorDescription = messageCell.TextString;
						}
						break;
					case MessageClass.ProMessg:
						if (errorInfo != null)
						{
							errorInfo.ErrorState = ErrorState.Info;
							errorInfo.ErrorDescription = messageCell.TextString;
						}
						m_Valid = true;
						break;
				}
			}
			else
			{
				if (errorInfo != null)
				{
					errorInfo.ErrorState = ErrorState.Normal;
				}
				m_Valid = true;
			}

			if (PropertyValidated != null)
			{
				PropertyValidated(this, EventArgs.Empty);
			}

			// Always returns true; the outcome is reported through errorInfo, m_Valid and the
			// PropertyValidated event.
			return true;
		}

		#endregion
	}
}
