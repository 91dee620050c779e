namespace Siemens.Welrator.Tech.TechModules.DataBinding
{
	using Siemens.Automation.Basics;
	using Siemens.Automation.Basics.DataBinding;
	using Siemens.Welrator.PlcLanguages.Public.BlockInterface;
	using Siemens.Welrator.Tech.TechModules.Common;
	using Siemens.Welrator.Tech.TmBase.DataBinding;
	using Siemens.Welrator.Tech.TmBase.Property;
	using Siemens.Welrator.Tech.TmBase.Step7;
	using Siemens.Welrator.Tech.TmBase.Utilities;
	using System;
	using System.ComponentModel;
	using System.Globalization;
	using System.Linq;

	/// <summary>
	/// Edits one block interface member through its DisplayValue and reports changes when the
	/// mediator signals them.
	/// </summary>
	internal class SplMemberAccessProperty : AbstractSplProperty, IPropertyValidateValue, IRefreshSupport, IInitialValue
	{
		private readonly SplMemberChangedMediator m_ChangedMediator;
		private readonly object m_InitialValue;

		public SplMemberAccessProperty(string name, IMember member, SplMemberChangedMediator changedMediator, Step7TypeConverter typeConverter)
			: base(name, member, typeConverter)
		{
			m_ChangedMediator = changedMediator;
			// Computed once here, so later changes to the member's default value are not
			// reflected.
			m_InitialValue = ConvertTo(Member.DefaultValue, PropertyType);
		}

		protected override string GetSplStringValue()
		{
			return Member.GetValue(ValueSource.Actual);
		}

		public override void SetValueWithoutCommand(object value)
		{
			if (value == null)
			{
				throw new ArgumentNullException("value");
			}

			// The member is always written as a string; float values are first brought into real
			// notation.
			var newValue = value.ToString();

			var memberChangeAllowed = Member.IsChangeable(MemberProperty.DisplayValue);

			if (memberChangeAllowed)
			{
				if (PropertyType == typeof(float))
				{
					newValue = ToRealNotation(newValue);
				}

				Member.DisplayValue = newValue;
			}

			if (!memberChangeAllowed
				// The idiosyncratic case is that SPL member value is empty (default) and the SetValueWithoutCommand() is called with empty string.
				|| (!IsMemberValueDefaultAndNewValueEmpty(value)
				// The other idiosyncratic case is that a string in Two's complement format is provided and it is different from that which is set to SPL
				&& !IsTwosComplement(newValue) && Member.DisplayValue != newValue))
			{
				// A refresh with error is raised when the member refused the text or stored it
				// differently, apart from the two cases above.
				FirePropertyChange(this, new PropertyAdapterUpdateEventArgs(true, false));
			}
		}

		private bool IsMemberValueDefaultAndNewValueEmpty(object newValue)
		{
			return Member.DisplayValue == null && newValue.ToString() == string.Empty;
		}

		protected override void UnregisterForChanges()
		{
			m_ChangedMediator.UnregisterObserver(Member.MemberID);
		}

		protected override void RegisterForChanges()
		{
			m_ChangedMediator.RegisterObserver(Member.MemberID, this);
		}

		public bool ValidateValue(object inputValue, ITypeDescriptorContext typeContext, CultureInfo cultureInfo, IErrorInfo errorInfo)
		{
			if (errorInfo == null)
			{
				throw new ArgumentNullException("errorInfo");
			}

			// The unchanged current value passes unless the member already has errors.
			if (Equals(Member.DisplayValue, inputValue) && !Member.HasErrors)
			{
				return true;
			}

			// Any input the converter accepts passes without looking at compile messages.
			var converted = TypeConverter.ConvertTo(inputValue, PropertyType);
			if (converted != null)
			{
				return true;
			}

			// keine Range-Fehler übernehmen, die soll unsere RangeValidation prüfen
			var compileMessages = Member.GetErrors(MemberProperty.DisplayValue, true);
			var compileMessage = compileMessages == null ? null : compileMessages.FirstOrDefault(msg => msg.Error);

			// Range messages are left to RangeValidation in the wrapper; every path returns true
			// and reports errors only through errorInfo.
			if (compileMessage != null && !IsValueRangeMessage(compileMessage))
			{
				errorInfo.SetError(compileMessage.Description);
			}

			return true;
		}

		private static bool IsValueRangeMessage(ICompileMessage message)
		{
			return message.Description.ResourceId == "BL_PARSE_11A3";
		}

		private void FirePropertyChange(PropertyAdapterUpdateEventArgs args)
		{
			FirePropertyChange(this, args);
		}

		public object InitialValue
		{
			get { return m_InitialValue; }
		}

		public void Invalidate(PropertyChangedReason reason)
		{
			FirePropertyChange(new PropertyAdapterUpdateEventArgs(reason, true, false));
		}
	}
}
