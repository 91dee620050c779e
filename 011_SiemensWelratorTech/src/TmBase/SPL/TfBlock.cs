/*
 * Wraps a block's core object so its interface members can be read and written as typed
 * properties. Member names are resolved through the block's member data view, and each member gets
 * a type converter that is cached per type name. Factory methods return offline member-access
 * adapters or online monitor adapters, writable or read-only, with a placeholder whose value is
 * null for names that resolve to no member. Value changes from the view are forwarded to
 * MemberChanged subscribers and to per-member observers, and the view is subscribed only while
 * someone listens. The nested TfMember caches a member's string value and its parsed form.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.ComponentModel;
using System.Linq;
using JetBrains.Annotations;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Extensions;
using Siemens.Welrator.PlcLanguages.PLInterface;
using Siemens.Welrator.PlcLanguages.Public.BlockInterface;
using Siemens.Welrator.Tech.TechModules.DataBinding;
using Siemens.Welrator.Tech.TmBase.Model;
using Siemens.Welrator.Tech.TmBase.Utilities;
using Siemens.Welrator.Tech.TmBase.DataBinding;
using Siemens.Welrator.Tech.TmBase.Step7;
using MemberProperty = Siemens.Welrator.PlcLanguages.Public.BlockInterface.MemberProperty;
using MemberID = Siemens.Welrator.PlcLanguages.Public.BlockInterface.MemberID;

namespace Siemens.Welrator.Tech.TmBase.Spl
{
    class TfBlock : IDisposable
    {
        readonly Dictionary<MemberID, IValueChangeObserver> m_ChangeObservers = new Dictionary<MemberID, IValueChangeObserver>();
        readonly Dictionary<string, Step7TypeConverter> m_TypeConverters = new Dictionary<string, Step7TypeConverter>();

        ISyntaxCheck m_SyntaxCheck;
        const string SyntaxCheckServiceID = "BlockLogic.SyntaxCheck";
        IMemberDataView m_MemberDataView;
        SplMemberChangedMediator m_ChangedMediator;

        /// <summary>
        /// Loaded on first use and shared by every type converter this block creates. Dispose
        /// releases it only if it was loaded.
        /// </summary>
        ISyntaxCheck SyntaxCheck => m_SyntaxCheck ?? (m_SyntaxCheck = CoreObject.LoadDlc<ISyntaxCheck>(SyntaxCheckServiceID));

        public TfBlock(ICoreObject coreObject)
        {
            CoreObject = coreObject;
        }

        private IMemberDataView MemberDataView
        {
            get
            {
                // Fetched from the block interface on first use and kept, so all member lookups
                // and change subscriptions go through one view.
                return m_MemberDataView ??
                       (m_MemberDataView = BlockInterfaceUtility.GetBlockInterfaceService<IMemberDataView>(CoreObject));
            }
        }

        private SplMemberChangedMediator ChangedMediator
        {
            // One mediator is shared by all offline adapters of this block.
            get { return m_ChangedMediator ?? (m_ChangedMediator = new SplMemberChangedMediator(MemberDataView)); }
        }

        public string Name
        {
            get { return MemberDataView.Name; }
        }

        public bool IsReadOnly
        {
            get { return CoreObject.IsReadOnly; }
        }

        public static int GetMajorVersion(ICoreObject coreObject)
        {
            var version = coreObject.GetAttributeSet<IPlcHeaderData>().HeaderVersion;
            // Takes the text before the first '.', so a header version of "2.1" yields 2. The
            // version must contain a '.' preceded by digits.
            return int.Parse(version.Substring(0, version.IndexOf('.')));
        }

        public int MajorVersion
        {
            get { return GetMajorVersion(CoreObject); }
        }

        public ICoreObject CoreObject { get; private set; }

        public static bool IsMultiinstance( ICoreObject callee )
        {
          return callee.GetObjectType().IsTypeOf( typeof( MultInstAccessData ) );
        }

        public ITfProperty GetProperty(string name)
        {
            var accessor = GetMember(name);
            // The name must resolve to a member, because the accessor's type name is read before
            // the TfMember is built.
            return new TfMember(accessor, this, GetTypeConverter(accessor.TypeName));
        }

        private Step7TypeConverter GetTypeConverter(string typeName)
        {
            // Converters are cached per type name, so members of the same type share one converter
            // and one syntax-check service.
            if (m_TypeConverters.ContainsKey(typeName))
            {
                return m_TypeConverters[typeName];
            }
            var converter = new Step7TypeConverter(typeName, SyntaxCheck);
            m_TypeConverters.Add(typeName, converter);
            return converter;
        }

        public ITfProperty GetMonitorProperty(string name, bool displayConvertedValue = false)
        {
            var member = GetMember(name);
            var typeConverter = GetTypeConverter(member.TypeName);
            return new SplMonitorProperty(name, member, typeConverter, displayConvertedValue);
        }

		public IPropertyAdapter CreatePropertyAdapter(string name, bool online, bool readOnly = false)
		{
            // The block's own read-only state overrides the argument, so a read-only block always
            // yields read-only adapters.
            readOnly |= IsReadOnly;

            var member = GetMember(name);
            // Names that resolve to no member get a placeholder whose getter returns null instead
            // of failing.
            if (member == null)
            {
                return CreateInvalidProperty( name );
            }

            var typeConverter = GetTypeConverter(member.TypeName);
			// Online adapters monitor the live value. Offline adapters edit the stored member
			// through the shared change mediator.
			if (online)
			{
				return readOnly ? 
                    (IPropertyAdapter)new SplMonitorProperty(name, member, typeConverter)
					: new WritableSplMonitorProperty(name, member, typeConverter);
			}

			return readOnly ? 
                (IPropertyAdapter)new SplMemberAccessPropertyReadOnly(name, member, ChangedMediator, typeConverter)
				: new SplMemberAccessProperty(name, member, ChangedMediator, typeConverter);
		}

        private static IPropertyAdapter CreateInvalidProperty(string name)
        {
            return new VirtualPropertyAdapter<object>(name, (pc) => null);
        }

        public IEnumerable<IPropertyAdapter> CreateProperties(IEnumerable<string> propertyNames, bool online, bool readOnly = false)
		{
            readOnly |= IsReadOnly;

			// Every branch returns a lazy sequence, so members are looked up and new adapters are
			// created each time the result is enumerated.
			if (!online)
			{
				return CreateOfflineProperties(propertyNames, readOnly);
			}
		    
		    return CreateMonitorProperties(propertyNames, readOnly);
		}

		private IEnumerable<IPropertyAdapter> CreateOfflineProperties(IEnumerable<string> propertyNames, bool readOnly)
		{
			if (!readOnly)
			{
				return propertyNames.Select(name =>
				{
                    var member = GetMember(name);
                    if (member == null)
                    {
                        return CreateInvalidProperty( name );
                    }

                    var typeConverter = GetTypeConverter(member.TypeName);
					return new SplMemberAccessProperty(name, member, ChangedMediator, typeConverter);
				});
			}
		    return propertyNames.Select(name =>
		    {
                var member = GetMember(name);
		        if (member == null)
		        {
                    return CreateInvalidProperty( name );
		        }

                var typeConverter = GetTypeConverter(member.TypeName);
                return new SplMemberAccessPropertyReadOnly(name, member, ChangedMediator, typeConverter);
            });
		}

        private IEnumerable<IPropertyAdapter> CreateMonitorProperties(IEnumerable<string> propertyNames, bool @readonly)
		{
			if (!@readonly)
			{
				return propertyNames.Select(name =>
				{
					var member = GetMember(name);
                    if (member == null)
                    {
                        return CreateInvalidProperty( name );
                    }

                    var typeConverter = GetTypeConverter(member.TypeName);
					return new WritableSplMonitorProperty(name, member, typeConverter);
				});
			}
		    return propertyNames.Select(name =>
		    {
		        var member = GetMember(name);
                if (member == null)
                {
                   return CreateInvalidProperty( name );
                }

                var typeConverter = GetTypeConverter(member.TypeName);
                return new SplMonitorProperty(name, member, typeConverter);
            });
		}

        private IMember GetMember(string name)
        {
            // Parses the name as an access path and returns the member the view finds for it. That
            // member can be null, which the adapter factories check for.
            var path = AccessPath.FromString(name);
            return MemberDataView.Lookup(path).Member;
        }

		public event EventHandler<MemberChangedEventArgs> MemberChanged
		{
			add
			{
				// The view's Changed event is subscribed when the first handler arrives and
				// unsubscribed when the last one leaves, so an unobserved block holds no
				// subscription.
				if (m_MemberChanged == null)
				{
					MemberDataView.Changed += OnAnyMemberChanged;
				}
				m_MemberChanged += value;
			}
			remove
			{
				// Removing a handler while none are attached is ignored and leaves the view
				// subscription untouched.
				if (m_MemberChanged == null)
				{
					return;
				}
				m_MemberChanged -= value;
				if (m_MemberChanged == null)
				{
					MemberDataView.Changed -= OnAnyMemberChanged;
				}
			}
		}

        public event EventHandler<MemberChangedEventArgs> m_MemberChanged;

		private void OnAnyMemberChanged(object sender, ChangedEventArgs changedEventArgs)
		{
			// Only value changes of a known member are forwarded, and the member is identified by
			// its full name.
			if (changedEventArgs.ChangedProperty == MemberProperty.Value
				&& changedEventArgs.Member != null)
			{
				m_MemberChanged?.Invoke(this, new MemberChangedEventArgs(changedEventArgs.Member.GetFullName()));
			}
		}

        private void RegisterForValueChanged(MemberID memberID, IValueChangeObserver valueChangeObserver)
        {
            // Uses the same subscribe-on-first and unsubscribe-on-last rule as MemberChanged,
            // based on the observer count. Dictionary.Add throws on a MemberID that is already
            // registered, so each member can have only one observer at a time.
            if (m_ChangeObservers.Count == 0)
            {
                MemberDataView.Changed += OnMemberChanged;
            }
            m_ChangeObservers.Add(memberID, valueChangeObserver);
        }

        void UnregisterObserver(MemberID memberID)
        {
            m_ChangeObservers.Remove(memberID);
            if (m_ChangeObservers.Count == 0)
            {
                MemberDataView.Changed -= OnMemberChanged;
            }
        }

        private void OnMemberChanged(object sender, ChangedEventArgs eventArgs)
        {
            // Changes other than value changes are ignored. For a value change, the observer
            // registered for that MemberID, if any, re-reads its value and notifies its own
            // listeners.
            if (eventArgs.ChangedProperty != MemberProperty.Value)
            {
                return;
            }

            var observerEntry =
                m_ChangeObservers
                    .Where(entry => entry.Key == eventArgs.MemberID)
                    .Select(entry => entry.Value)
                    .FirstOrDefault();
            if (observerEntry != null)
            {
                observerEntry.Invalidate();
            }
        }

        public void Dispose()
        {
            ((IDisposable)m_SyntaxCheck)?.Dispose();

            m_TypeConverters.Clear();
        }

        /// <summary>
        /// Presents one block member as a property. It keeps the member's last-read string and the
        /// value parsed from it, re-parses when the member's string changes, and registers with the
        /// owning block for change notification while it has ValueChanged handlers.
        /// </summary>
        class TfMember : ITfProperty, IValueChangeObserver, IDisplayValue, IPropertyValidateInput

		{
            /// <summary>
            /// Sets of characters that ValidateInput accepts for real, integer and boolean members.
            /// Only each character is checked, not the order of the characters.
            /// </summary>
            const string RealValidChars = "0123456789+-Ee.";
            const string IntegerValidChars = "0123456789ABCDEFabcdef#wordWORDintINTlgLG+-_UuSsYyEe.";
            const string BooleanValidChars = "01#2_TRUEtrueFALSfals";
  
			readonly IMember m_Member;
		    readonly TfBlock m_OwnerBlock;
			private object m_Value;
			private string m_DisplayValue;
		    readonly Step7TypeConverter m_TypeConverter;

			public TfMember([NotNull] IMember member, [NotNull] TfBlock owner, Step7TypeConverter typeConverter)
			{
				m_Member = member;
				m_OwnerBlock = owner;
				m_TypeConverter = typeConverter;
                // Name and the converter must be set before parsing, because Parse uses both and
                // reports Name in its error. A default value that does not parse makes the
                // constructor throw TypeConversionException.
                Name = m_Member.GetFullName();
			    UpdateValue();
			    DefaultValue = Parse(m_Member.DefaultValue);
			}

			public string Name { get; private set; }

			public object Value
		    {
		        get
		        {
                    // Re-reads the value when the member's current string differs from the cached
                    // one, so outside edits appear even without an event.
                    if (!IsConsistent)
		            {
                        UpdateValue();
		            }
		            // When the stored string does not parse, the raw string is returned instead of
		            // a typed value.
		            if (!IsValid)
		            {
		                return m_DisplayValue;
		            }

		            return m_Value;
		        }
		        set
		        {
		            // Values are written as text. For float members, ToRealNotation first turns a
		            // whole number such as "5" into "5.0".
		            var stringValue = value.ToString();
		            if (Type == typeof(float))
		            {
		                stringValue = ToRealNotation(stringValue);
		            }
                    DisplayValue = stringValue;
		        }
		    }

		    private bool IsConsistent { get { return m_DisplayValue == DisplayValue; } }

		    static private string ToRealNotation(string newValue)
		    {
		        float position;
                // Only text without a '.' that parses as a float is rewritten. For example, "5"
                // parses to 5, formats as "5" in the invariant culture and gets ".0" appended,
                // while "2.5" is returned unchanged.
                if (!newValue.Contains(".") && float.TryParse(newValue, out position))
                {
                    newValue = position.ToString("g", CultureInfo.InvariantCulture);
                    if (!newValue.Contains(".")
                        && !newValue.Contains("e"))
                    {
                        newValue += ".0";
                    }
                }
                return newValue;
            }

			public event EventHandler<EventArgs> ValueChanged
			{
				add
				{
					// Adding the first handler registers this member with the owning block, and
					// removing the last one unregisters it, so the block invalidates this member
					// only while someone listens.
					if (m_ValueChanged == null)
					{
					    m_OwnerBlock.RegisterForValueChanged(m_Member.MemberID, this);
					}
					m_ValueChanged += value;
				}
				remove
				{
					m_ValueChanged -= value;
					if (m_ValueChanged == null)
					{
					    m_OwnerBlock.UnregisterObserver(m_Member.MemberID);
					}
				}
			}

            event EventHandler<EventArgs> m_ValueChanged;

			public object DefaultValue { get; private set; }

            /// <summary>
            /// Reads the member's value as a string with ValueSource.Auto. The setter writes the
            /// string back and immediately re-parses it to refresh the cache.
            /// </summary>
            public string DisplayValue
			{
				get
				{
					return m_Member.GetValue(ValueSource.Auto);
				}
				private set
				{
					m_Member.SetValue(value, true);
                    UpdateValue();
				}
			}

			public void Invalidate()
			{
			    // Called by the owning block when the member's value changed. The cache is
			    // refreshed before listeners are told, so they read the new value.
			    UpdateValue();
                m_ValueChanged?.Invoke(this, EventArgs.Empty);
			}

		    public bool ReadOnly
		    {
		        get { return m_OwnerBlock.IsReadOnly; }
		    }

		    public Type Type
			{
				get { return m_TypeConverter.SystemType; }
			}

			private string TypeName
			{
				get { return m_Member.TypeData.DisplayName; }
			}

		    private object Parse(string stringValue)
		    {
		        // A null conversion result counts as a parse failure and becomes a
		        // TypeConversionException, which UpdateValue catches.
		        var parsedValue = m_TypeConverter.ConvertTo(stringValue, Type);
		        if (parsedValue == null)
		        {
		            throw new TypeConversionException("Can't parse value '" + stringValue + "'. Type: " + TypeName + ", Name: " + Name);
		        }
		        return parsedValue;
		    }

		    private void UpdateValue()
			{
                m_DisplayValue = DisplayValue;
                try
		        {
                    m_Value = Parse(m_DisplayValue);
                    IsValid = true;
                }
		        catch (TypeConversionException)
		        {
		            // A failed parse marks the member invalid, and Value then returns the raw
		            // string until a later parse succeeds.
		            m_Value = null;
                    IsValid = false;
		        }
		    }

		    private bool IsValid { get; set; }

		    public bool ValidateInput( string inputValue, ITypeDescriptorContext typeContext, CultureInfo cultureInfo, IErrorInfo errorInfo )
		    {
                char[] validChars;
                // Only boolean, integer, float and double members are checked, and every other
                // type accepts any input. Empty input passes because no character is rejected.
                if (Type == typeof(bool))
                {
                    validChars = BooleanValidChars.ToCharArray();
                }
                else if (IsIntegerType(Type))
                {
                    validChars = IntegerValidChars.ToCharArray();
                }
                else if (Type == typeof(float) || Type == typeof(double))
                {
                    validChars = RealValidChars.ToCharArray();
                }
                else
                {
                    return true;
                }

                return !inputValue.Any(c => !validChars.Contains(c));
		    }

		    private static bool IsIntegerType(Type type)
		    {
		        return IsUnsignedIntegerType(type) || IsSignedIntegerType(type);
		    }

		    private static bool IsSignedIntegerType(Type type)
		    {
                return type == typeof(sbyte) || type == typeof(short) || type == typeof(int) || type == typeof(long);
		    }


		    private static bool IsUnsignedIntegerType(Type type)
		    {
		        return type == typeof(byte) || type == typeof(ushort) || type == typeof(ushort) ||
		               type == typeof(uint) || type == typeof(ulong);
		    }
		}
	}

	/// <summary>
	/// Carries the full name of the member whose value changed, as raised by MemberChanged.
	/// </summary>
	class MemberChangedEventArgs : EventArgs
	{
		public string MemberName { get; private set;}
		public MemberChangedEventArgs(string memberName)
		{
			MemberName = memberName;
		}
	}
}
