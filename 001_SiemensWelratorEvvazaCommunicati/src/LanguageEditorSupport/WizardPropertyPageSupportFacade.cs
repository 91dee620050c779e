namespace Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport
{
	using System;
	using Siemens.Automation.Basics;
	using Siemens.Automation.CommonServices;
	using Siemens.Automation.ObjectFrame;
	using Siemens.Welrator.Evvaza.Communications._Interfaces;
	using Siemens.Welrator.Lang.IdentManager.DOLExternal.Ident;
	using Siemens.Welrator.PlcLanguages.PLInterface;
	using Siemens.Welrator.PlcLanguages.TechnologicalService;
using Siemens.Welrator.Evvaza.Communications.PropertyPages;

	/// <summary>
	/// Wrapper arround IPropertyPageSupport. IPropertyPageSupport only offers internal constructors. In some PropertyAdapter are IPropertyPageSupport
	/// but it is more usefull if IWizardPropertyPageSupport is used. This class gets implemented the Methods of IWizardPropertyPageSupport.
	/// </summary>
	internal class WizardPropertyPageSupportFacade : IWizardPropertyPageSupport
	{
		/// <summary>
		/// This can be null. Members below that read it throw InvalidOperationException, but
		/// Equals, GetHashCode, ToString and the events do not check it.
		/// </summary>
		private readonly IPropertyPageSupport m_PropertyPageSupport;

		/// <summary>
		/// Gets or sets a flag indicating if <see cref="WizardPropertyPageSupportFacade"/> is 
		/// allowed to set a value. The flag is set while ParameterChanged is called to determine if 
		/// a property should be set by the wizard.
		/// </summary>
		internal bool IsSetValueDisabled { get; private set; }

		/// <summary>
		/// Gets the contained <see cref="IPropertyPageSupport"/>.
		/// </summary>
		public IPropertyPageSupport PropertyPageSupport
		{
			get
			{
				return m_PropertyPageSupport;
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="WizardPropertyPageSupportFacade"/> class.
		/// </summary>
		/// <param name="propertyPageSupport">The PropertyPageSupport which is wrapped by WizardPropertyPageSupportFacade.</param>
		public WizardPropertyPageSupportFacade(IPropertyPageSupport propertyPageSupport)
		{
			m_PropertyPageSupport = propertyPageSupport;
		}

		/// <summary>
		/// Determines whether the specified <see cref="IPropertyPageSupport" /> is equal to this instance.
		/// </summary>
		/// <param name="obj">The IPropertyPageSupport to compare with the current object.</param>
		/// <returns>
		///   <c>true</c> if the specified <see cref="IPropertyPageSupport" /> is equal to this instance; otherwise, <c>false</c>.
		/// </returns>
		public override bool Equals(object obj)
		{
			// This compares against the wrapped instance, so a facade counts as equal to the
			// IPropertyPageSupport it wraps. GetHashCode follows the same rule.
			return m_PropertyPageSupport.Equals(obj);
		}

		/// <summary>
		/// Gets the Hashcode from the contained <see cref="IPropertyPageSupport"/>.
		/// </summary>
		/// <returns>
		/// A hash code for the current <see cref="IPropertyPageSupport" />.
		/// </returns>
		public override int GetHashCode()
		{
			return m_PropertyPageSupport.GetHashCode();
		}


		/// <summary>
		/// Operator equal for <see cref="WizardPropertyPageSupportFacade"/>
		/// </summary>
		/// <param name="propertyPageSupport1">The first <see cref="WizardPropertyPageSupportFacade"/> instance to compare.</param>
		/// <param name="propertyPageSupport2">The second <see cref="WizardPropertyPageSupportFacade"/> instance to compare.</param>
		/// <returns><c>true</c> if this instances are equal, else <c>false</c>.</returns>
		public static bool operator ==(WizardPropertyPageSupportFacade propertyPageSupport1, IPropertyPageSupport propertyPageSupport2)
		{
			// Two nulls are equal. A null facade is never equal to a non-null support.
			if (ReferenceEquals(propertyPageSupport1, null))
			{
				return ReferenceEquals(propertyPageSupport2, null);
			}

			return propertyPageSupport1.Equals(propertyPageSupport2);
		}

		/// <summary>
		/// Operator not equal for <see cref="WizardPropertyPageSupportFacade"/>
		/// </summary>
		/// <param name="propertyPageSupport1">The first <see cref="WizardPropertyPageSupportFacade"/> instance to compare.</param>
		/// <param name="propertyPageSupport2">The second <see cref="WizardPropertyPageSupportFacade"/> instance to compare.</param>
		/// <returns><c>true</c> if this instances are not equal, else <c>false</c>.</returns>
		public static bool operator !=(WizardPropertyPageSupportFacade propertyPageSupport1, IPropertyPageSupport propertyPageSupport2)
		{
			if (ReferenceEquals(propertyPageSupport1, null))
			{
				return !ReferenceEquals(propertyPageSupport2, null);
			}

			return !propertyPageSupport1.Equals(propertyPageSupport2);
		}

		/// <summary>
		/// Calls the ToString method on the contained <see cref="IPropertyPageSupport"/>.
		/// </summary>
		/// <returns>
		/// A string that represents the current object.
		/// </returns>
		public override string ToString()
		{
			return m_PropertyPageSupport.ToString();
		}

		/// <inheritdoc/>
		public bool Activate()
		{
			if (m_PropertyPageSupport == null)
			{
				throw new InvalidOperationException("PropertyPageSupport is not available");
			}

			return m_PropertyPageSupport.Activate();
		}

		/// <inheritdoc/>
		public IIntellisenseSupport GetIntellisenseSupport(string parameterName)
		{
			if (m_PropertyPageSupport == null)
			{
				throw new InvalidOperationException("PropertyPageSupport is not available");
			}

			return m_PropertyPageSupport.GetIntellisenseSupport(parameterName);
		}

		/// <inheritdoc/>
		public IIdent GetInstanceIdent()
		{
			if (m_PropertyPageSupport == null)
			{
				throw new InvalidOperationException("PropertyPageSupport is not available");
			}

			return m_PropertyPageSupport.GetInstanceIdent();
		}

		/// <inheritdoc/>
		public IIdent GetIdent(string parameterName)
		{
			if (m_PropertyPageSupport == null)
			{
				throw new InvalidOperationException("PropertyPageSupport is not available");
			}

			return m_PropertyPageSupport.GetIdent(parameterName);
		}

		/// <inheritdoc/>
		public IMessageCell GetMessageCell(string parameterName)
		{
			if (m_PropertyPageSupport == null)
			{
				throw new InvalidOperationException("PropertyPageSupport is not available");
			}

			return m_PropertyPageSupport.GetMessageCell(parameterName);
		}

		/// <inheritdoc/>
		public object GetValue(string parameterName)
		{
			if (m_PropertyPageSupport == null)
			{
				throw new InvalidOperationException("PropertyPageSupport is not available");
			}

			return m_PropertyPageSupport.GetValue(parameterName);
		}

		/// <inheritdoc/>
		public void SetValue(string parameterName, object value)
		{
			// While ParameterChanged handlers run, writes are dropped without a sign, so handlers
			// cannot write back into the editor that raised the change.
			if (IsSetValueDisabled)
			{
				return;
			}

			if (m_PropertyPageSupport == null)
			{
				throw new InvalidOperationException("PropertyPageSupport is not available");
			}

			m_PropertyPageSupport.SetValue(parameterName, value);
		}

		/// <inheritdoc/>
		public bool IsEnvironmentReadOnly
		{
			get
			{
				if (m_PropertyPageSupport == null)
				{
					throw new InvalidOperationException("PropertyPageSupport is not available");
				}

				return m_PropertyPageSupport.IsEnvironmentReadOnly;
			}
		}

		/// <inheritdoc/>
		public bool IsCollapsed
		{
			get
			{
				if (m_PropertyPageSupport == null)
				{
					throw new InvalidOperationException("PropertyPageSupport is not available");
				}

				return m_PropertyPageSupport.IsCollapsed;
			}
		}

		/// <inheritdoc/>
		public ICoreObject EnvironmentCaller
		{
			get
			{
				if (m_PropertyPageSupport == null)
				{
					throw new InvalidOperationException("PropertyPageSupport is not available");
				}

				return m_PropertyPageSupport.EnvironmentCaller;
			}
		}

		/// <inheritdoc/>
		public ICoreObject EnvironmentInstDb
		{
			get
			{
				if (m_PropertyPageSupport == null)
				{
					throw new InvalidOperationException("PropertyPageSupport is not available");
				}

				return m_PropertyPageSupport.EnvironmentInstDB;
			}
		}

		/// <inheritdoc/>
		public ICoreObject EnvironmentTarget
		{
			get
			{
				if (m_PropertyPageSupport == null)
				{
					throw new InvalidOperationException("PropertyPageSupport is not available");
				}

				return m_PropertyPageSupport.EnvironmentTarget as ICoreObject;
			}
		}

		/// <inheritdoc/>
		public IWorkingContext EnvironmentWorkingContext
		{
			get
			{
				if (m_PropertyPageSupport == null)
				{
					throw new InvalidOperationException("PropertyPageSupport is not available");
				}

				return m_PropertyPageSupport.EnvironmentWorkingContext;
			}
		}

		/// <inheritdoc/>
		public event EventHandler IsCollapsedChanged
		{
			add
			{
				if (InternalIsCollapsedChanged == null)
				{
					// The facade attaches to the wrapped event only while it has its own
					// listeners. The first listener attaches it.
					m_PropertyPageSupport.IsCollapsedChanged += m_PropertyPageSupport_IsCollapsedChanged;
				}

				InternalIsCollapsedChanged += value;
			}

			remove
			{
				InternalIsCollapsedChanged -= value;
				if (InternalIsCollapsedChanged == null)
				{
					// last listener removed; unsubscribe from the wrapped event
					m_PropertyPageSupport.IsCollapsedChanged -= m_PropertyPageSupport_IsCollapsedChanged;
				}
			}
		}

		/// <summary>
		/// Used for event-handling stuff
		/// </summary>
		private event EventHandler InternalIsCollapsedChanged;

		/// <summary>
		/// Handles the IsCollapsedChanged event of the m_PropertyPageSupport embedded <see cref="IPropertyPageSupport"/>.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void m_PropertyPageSupport_IsCollapsedChanged(object sender, EventArgs e)
		{
			// This is called without a null check. It relies on the handler being attached only
			// while listeners exist.
			InternalIsCollapsedChanged(sender, e);
		}

		/// <inheritdoc/>
		public event ParameterChangedHandler ParameterChanged
		{
			add
			{
				if (InternalParameterChanged == null)
				{
					m_PropertyPageSupport.ParameterChanged += m_PropertyPageSupport_ParameterChanged;
				}

				InternalParameterChanged += value;
			}

			remove
			{
				InternalParameterChanged -= value;
				if (InternalParameterChanged == null)
				{
					m_PropertyPageSupport.ParameterChanged -= m_PropertyPageSupport_ParameterChanged;
				}
			}
		}

		/// <summary>
		/// Used for event-handling
		/// </summary>
		private event ParameterChangedHandler InternalParameterChanged;

		/// <summary>
		/// Handles the ParameterChanged event of the m_PropertyPageSupport embedded <see cref="IPropertyPageSupport"/>.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="args">The <see cref="ParameterChangedArgs"/> instance containing the event data.</param>
		private void m_PropertyPageSupport_ParameterChanged(object sender, ParameterChangedArgs args)
		{
			try
			{
				// Wizard writes are blocked for the whole dispatch. Finally clears the flag again
				// even if a handler throws.
				IsSetValueDisabled = true;
				InternalParameterChanged(sender, args);
			}
			finally
			{
				IsSetValueDisabled = false;
			}
		}

	}
}
