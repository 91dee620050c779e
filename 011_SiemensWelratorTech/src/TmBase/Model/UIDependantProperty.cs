using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using JetBrains.Annotations;

namespace Siemens.Welrator.Tech.TmBase.Model
{
	/// <summary>
	/// Base class/interface for Siemens.Welrator.Tech property groups that reflect user display
	/// properties
	/// </summary>
	internal abstract class UIDependantProperty : IMyProp
	{
		const ChangeType DEFAULT_CHANGE_TYPE = ChangeType.Visualization;

		/// <summary>
		/// Container the property belongs to
		/// </summary>
		protected readonly ITfPropertyContainer Context;

		/// <summary>
		/// Lambda expression for detecting dependancies of the ReadOnly property (can be null)
		/// </summary>
		/// <seealso cref="ReadOnly"/>
		private ExpressionProp<bool> m_ReadOnly;

		/// <summary>
		/// Lambda expression for detecting dependancies of the Enable property (can be null)
		/// </summary>
		/// <seealso cref="Enable"/>
		private ExpressionProp<bool> m_Enable;

		/// <summary>
		/// Lambda expression for detecting dependancies of the Visible property
		/// (can be null)
		/// </summary>
		/// <seealso cref="Visible"/>
		private ExpressionProp<bool> m_Visible;

		/// <summary>
		/// Set while change notifications or dependency registration are in progress, suppresses
		/// handling of dependency changes and collects handlers subscribed in cyclic dependancies
		/// </summary>
		private bool m_Lock = false;

		/// <summary>
		/// Collection of event handlers that have been unsubscribed during PropertyChanged
		/// cascading to avoid NullReferenceExceptions after cyclic dependancies render changed to
		/// null
		/// </summary>
		private List<EventHandler<PropertyChangedEventArgs>> m_CyclicDependancyEventHandler;

		/// <summary>
		/// Dependancies enumerated from <see cref="Enable"/>, <see cref="ReadOnly"/>,
		/// <see cref="Visible"/> expressions
		/// </summary>
		/// <seealso cref="RegisterDependencies"/>
		/// <seealso cref="DependencyPropertyChanged(object, PropertyChangedEventArgs)"/>
		private IEnumerable<Dependancy> m_Dependencies;

		/// <summary>
		/// All properties the <see cref="Changed"/> event has been registered for
		/// </summary>
		/// <seealso cref="RegisterDependency(IMyProp)"/>
		/// <seealso cref="UnregisterDependencies"/>
		private List<IMyProp> m_PropertiesRegisteredFor;

		/// <summary>
		/// Gets or sets the name of the t property. This is the property id
		/// </summary>
		/// <value>The name of the t property.</value>
		public abstract string Name { get; }

		/// <summary>
		/// Property value
		/// </summary>
		/// <seealso cref="Changed"/>
		public abstract object Value { get; set; }

		/// <summary>
		/// Sets the value.
		/// </summary>
		/// <param name="newValue">The new value.</param>
		public abstract void SetValue(object newValue);

		/// <summary>
		/// Whether the property must always be accessed read-only (independant
		/// of Online status)
		/// </summary>
		protected abstract bool NativeReadOnly { get; }

		/// <summary>
		/// Type of the property value
		/// </summary>
		public abstract Type Type { get; }

		/// <summary>
		/// Gets the default value.
		/// </summary>
		public abstract object DefaultValue { get; }

		/// <summary>
		/// Indicates if the property is online
		/// </summary>
		public abstract bool IsOnline { get; }

		/// <summary>
		/// Initializes a new instance of the <see cref="UIDependantProperty"/> class.
		/// </summary>
		/// <param name="context">
		/// <see cref="Siemens.Welrator.Tech.Framework.Instance"/> as TfPropertyContainer
		/// </param>
		protected UIDependantProperty(ITfPropertyContainer context)
		{
			Context = context;
		}

		/// <summary>
		/// Gets or sets the label text
		/// </summary>
		public string Label { get; set; }

		/// <summary>
		/// Gets or sets a value indicating the unit of the display parameter.
		/// </summary>
		public string Unit { get; set; }

		/// <summary>
		/// Gets or sets the help id.
		/// </summary>
		public int HelpID { get; set; }

		/// <summary>
		/// Returns if the property editor control has to be disabled
		/// </summary>
		bool IMyProp.ReadOnly { get { return NativeReadOnly || m_ReadOnly?.Compiled() == true; } }

		/// <summary>
		/// Returns if the property editor control has to be enabled
		/// </summary>
		bool IMyProp.Enable { get { return m_Enable?.Compiled() != false; } }

		/// <summary>
		/// Indicates if the editor control should be visible
		/// </summary>
		bool IMyProp.Visible { get { return m_Visible?.Compiled() != false; } }

		/// <summary>
		/// Holds expression that is evaluated by <see cref="CanSet"/> to control the value setter
		/// routine for every Set() try
		/// </summary>
		protected Func<object, bool> ValueChangeCondition { get; set; }

		/// <summary>
		/// Returns if a value set attempt of this my property object should do.
		/// </summary>
		/// <param name="newValue">New value</param>
		/// <returns>Whether it must try to set the value</returns>
		public bool CanSet(object newValue)
		{
			// A missing condition allows every set; only an explicit false blocks it.
			return ValueChangeCondition?.Invoke(newValue) != false;
		}

		/// <summary>
		/// Action to execute after the value has been changed
		/// </summary>
		public Action OnValueChanged { get; set; }
		#region events

		/// <summary>
		/// Will be notified when any of various value or attributes has been changed
		/// </summary>
		private event EventHandler<PropertyChangedEventArgs> m_Changed;

		/// <summary>
		/// Delegate for OnChanged Event-Handling
		/// </summary>
		public event EventHandler<PropertyChangedEventArgs> Changed
		{
			// The first subscriber triggers dependency registration; later subscribers only join
			// the invocation list.
			add
			{
				if (m_Changed == null)
				{
					// A subscription arriving while this property is notifying or registering
					// comes from a cyclic dependency, so it is recorded rather than starting
					// another registration pass.
					if (m_Lock)
					{
						if (m_CyclicDependancyEventHandler == null)
							m_CyclicDependancyEventHandler = new List<EventHandler<PropertyChangedEventArgs>>();
						m_CyclicDependancyEventHandler.Add(value);
					}
					else
					{
						OnRegisterChanged();
						// The lock stays set during registration so that subscriptions made back
						// onto this property by dependent properties are recorded as cyclic
						// instead of recursing.
						m_Lock = true;

						RegisterDependencies();
						
						m_Lock = false;
					}
				}
				// The handler is added in every case, including cyclic ones, so it must be removed
				// through the remove accessor as well.
				m_Changed += value;
			}
			remove
			{
				if (m_Changed == null)
					return;
				
				m_Changed -= value;

				// When only the handlers recorded as cyclic remain, they are all removed at once,
				// so the list can empty and unregistration can follow.
				if (m_Changed != null)
					if (m_CyclicDependancyEventHandler != null && m_Changed.GetInvocationList().Length.Equals(m_CyclicDependancyEventHandler.Count)) // Falls nur noch Remove auf die Zyklic welche brauchen
					{
						foreach (EventHandler<PropertyChangedEventArgs> handler in m_CyclicDependancyEventHandler)
							m_Changed -= handler;
						m_CyclicDependancyEventHandler.Clear();
						m_CyclicDependancyEventHandler = null;
					}

				// Dependencies are released only after the last subscriber leaves, mirroring
				// registration on the first subscriber.
				if (m_Changed == null)
				{
					OnUnregisterChanged();

					UnregisterDependencies();
				}
			}
		}

		/// <summary>
		/// Notifies derived types that a new subscriper to <see cref="Changed"/> event has
		/// been received, they will react to registering themselves with the
		/// <see cref="ITfPropertyContainer"/>
		/// </summary>
		protected virtual void OnRegisterChanged()
		{}

		/// <summary>
		/// Notifies derived types that the last subscriber has unsubscribed from
		/// <see cref="Changed"/> event, they will react to unregistering from
		/// <see cref="ITfPropertyContainer"/>
		/// </summary>
		protected virtual void OnUnregisterChanged()
		{}

		/// <summary>
		/// Registers <see cref="DependencyPropertyChanged(object, PropertyChangedEventArgs)"/>
		/// handler at the dependend propert(y|ies)
		/// </summary>
		/// <remarks>
		/// <para>
		/// Only registers at properties that are actually existant upon initialization, and do not
		/// register at properties that are added after this initialization call, thus failing to
		/// attach the handler.
		/// </para>
		/// <para>
		/// Unregistering is done by <see cref="UnregisterDependencies"/>.
		/// </para>
		/// </remarks>
		private void RegisterDependencies()
		{
			// Registration happens once per subscription cycle; a non-null list means the handlers
			// are already attached.
			if (Dependencies == null)
				return;
			if (m_PropertiesRegisteredFor != null)
				return;

			foreach (Dependancy dependancy in Dependencies)
			{
				// Dependencies whose names the container does not resolve are skipped and are
				// never attached later.
				IMyProp prop = Context[dependancy.Name];
				
				if (prop != null)
					RegisterDependency(prop);
			}
		}

		/// <summary>
		/// Registers <see cref="DependencyPropertyChanged(object, PropertyChangedEventArgs)"/>
		/// handler at the dependend <paramref name="prop"/>erty
		/// </summary>
		/// <param name="prop">Dependend property</param>
		/// <exception cref="System.NullReferenceException"><c>null</c> is passed for <paramref name="prop"/>.</exception>
		/// <exception cref="System.ArgumentException">The given <paramref name="prop"/> is already registered.</exception>
		private void RegisterDependency(IMyProp prop)
		{
			if (m_PropertiesRegisteredFor == null)
				m_PropertiesRegisteredFor = new List<IMyProp>();

			// A property reached twice would add the handler twice, so a repeat registration
			// throws instead.
			if (m_PropertiesRegisteredFor.Contains(prop))
				throw new ArgumentException($"{Name} is already registerd for {prop.Name}.PropertyChanged.");

			m_PropertiesRegisteredFor.Add(prop);
			prop.Changed += DependencyPropertyChanged;
		}

		/// <summary>
		/// Handles the <see cref="Changed"/> event of dependant properties
		/// </summary>
		/// <param name="sender">Dependant property that changed</param>
		/// <param name="e">Details of the change event</param>
		private void DependencyPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Changes raised while this property is firing its own event, or changes that do not
			// include the value, are ignored; this stops endless notification loops between
			// mutually dependent properties.
			if (m_Lock || (e.ChangeType & ChangeType.Value) == ChangeType.None)
				return;

			string propertyName = ((IMyProp)sender).Name;
			// First throws if the sender's name is not among the dependencies; merging by name
			// makes the match unique.
			Dependancy dependancy = Dependencies.First(p => p.Name == propertyName);

			// The change type forwarded is the one merged for that dependency, for example
			// Visualization when it appears in any of the three expressions.
			FireChanged(dependancy.Type);
		}

		/// <summary>
		/// Notify <see cref="m_Changed"/> event subscripters about a change within
		/// this my property
		/// </summary>
		/// <param name="changeType">Kind of change that happened</param>
		protected void FireChanged(ChangeType changeType)
		{
			if (m_Changed != null)
			{
				// The lock makes DependencyPropertyChanged ignore notifications fed back while the
				// subscribers run. It is not reset if a handler throws.
				m_Lock = true;
				m_Changed.Invoke(this, new PropertyChangedEventArgs(changeType));
				m_Lock = false;
			}
		}

		/// <summary>
		/// Deregisteres <see cref="DependencyPropertyChanged(object, PropertyChangedEventArgs)"/>
		/// handler at the dependend propert(y|ies)
		/// </summary>
		/// <remarks>
		/// Called when the last subscriber has unsubscribed from <see cref="Changed"/>
		/// </remarks>
		private void UnregisterDependencies()
		{
			if (m_PropertiesRegisteredFor == null)
				return;

			// UnregisterDependency removes entries from the list, so it iterates over a copy.
			IMyProp[] properties = new IMyProp[m_PropertiesRegisteredFor.Count];
			m_PropertiesRegisteredFor.CopyTo(properties);
			
			foreach (IMyProp prop in properties)
				UnregisterDependency(prop);
			m_PropertiesRegisteredFor.Clear();
			m_PropertiesRegisteredFor = null;
		}

		/// <summary>
		/// Deregisteres <see cref="DependencyPropertyChanged(object, PropertyChangedEventArgs)"/>
		/// handler at the dependend <paramref name="propertyAdapter"/>ty
		/// </summary>
		/// <param name="propertyAdapter">Dependend property</param>
		private void UnregisterDependency(IMyProp propertyAdapter)
		{
			if (!m_PropertiesRegisteredFor.Contains(propertyAdapter))
				return;

			propertyAdapter.Changed -= DependencyPropertyChanged;
			m_PropertiesRegisteredFor.Remove(propertyAdapter);
		}
		#endregion // events

		#region Expressions

		/// <summary>
		/// Gets or sets lambda expressions for deducing the expressions for (un)locking
		/// the property editor control and overriding its read-only state
		/// </summary>
		public Expression<Func<bool>> ReadOnly
		{
			get
			{
				return m_ReadOnly;
			}
			set
			{
				// Assigning converts the expression to an ExpressionProp, which compiles it at
				// once. Dependencies that are already cached are not recomputed.
				m_ReadOnly = value;
			}
		}

		/// <summary>
		/// Gets or sets lambda expressions for deducing the expression for (up|down)grading the
		/// property editor control
		/// </summary>
		public Expression<Func<bool>> Enable
		{
			get
			{
				return m_Enable;
			}
			set
			{
				m_Enable = value;
			}
		}

		/// <summary>
		/// Gets or sets lambda expressions for deducing expression which determines if the
		/// property editor control should be visible
		/// </summary>
		public Expression<Func<bool>> Visible
		{
			get
			{
				return m_Visible;
			}
			set
			{
				m_Visible = value;
			}
		}

		/// <summary>
		/// Gets dependant properties (by name)
		/// </summary>
		/// <remarks>
		/// Dependencies are determined from the <see cref="Expression"/>s:
		/// <list type="bullet">
		/// <item><see cref="ReadOnly"/></item>
		/// <item><see cref="Enable"/></item>
		/// <item><see cref="Visible"/></item>
		/// </list>
		/// </remarks>
		/// <seealso cref="GetDependancyNames"/>
		/// <seealso cref="GetDependancyAttributeValues"/>
		public IEnumerable<Dependancy> Dependencies
		{
			get
			{
				// The result is computed on first access and then cached, so expressions set after
				// that are not reflected.
				if (m_Dependencies == null)
				{
					IEnumerable<Dependancy> dependencies =
						GetExpressionsToDetectDependancies()
							.Select(dependancy =>
								new
								{
									dependancy,
									names = GetDependancies(dependancy.Key)
								})
							.SelectMany(a => a.names, (a, name) =>
								new Dependancy(name, a.dependancy.Value));
					// ToArray fixes the sequence so the reflection walk over the expressions runs
					// only once.
					m_Dependencies = MergeDependancies(dependencies).ToArray();
				}

				return m_Dependencies;
			}
		}

		/// <summary>
		/// Merges dependencies by adding the type of multiple occurances by name (<see cref="Dependancy.Name"/>)
		/// </summary>
		/// <param name="dependencies">The dependencies.</param>
		/// <returns>Collection of merged dependency values.</returns>
		private IEnumerable<Dependancy> MergeDependancies(IEnumerable<Dependancy> dependencies)
		{
			return
				dependencies
					.GroupBy(d => d.Name)
					.Select(g => new Dependancy(g.Key, g.Aggregate(ChangeType.None, (type, dependancy) => type | dependancy.Type)));
		}

		/// <summary>
		/// Gets a dictionary of lambda expression which should be used to detect dependancies and
		/// the <see cref="ChangeType"/>s they trigger.
		/// </summary>
		/// <remarks>
		/// Overwrite this method to add property specific lambda expressions to the dictionary.
		/// </remarks>
		protected virtual Dictionary<LambdaExpression, ChangeType> GetExpressionsToDetectDependancies()
		{
			return
				new Expression<Func<bool>>[] { m_ReadOnly, m_Enable, m_Visible }
					.Where(e => e != null)
					.ToDictionary(e => (LambdaExpression)e, e => DEFAULT_CHANGE_TYPE);
		}

		/// <summary>
		/// Gets all dependency property names found in <see cref="LambdaExpression.Body"/> using
		/// <see cref="GetDependancyNames(System.Linq.Expressions.Expression)"/> method
		/// </summary>
		/// <param name="expression">The <see cref="LambdaExpression"/> to process for dependancies</param>
		/// <returns>All property names which could be read from the expression</returns>
		/// <exception cref="ArgumentNullException"><paramref name="expression"/> is <c>null</c>.</exception>
		/// <exception cref="ArgumentException">An encountered expression is not supported.</exception>
		/// <seealso cref="GetDependancyNames(System.Linq.Expressions.Expression)"/>
		private static IEnumerable<string> GetDependancies(LambdaExpression expression)
		{
			if (expression == null)
				throw new ArgumentNullException(nameof(expression));
			return GetDependancyNames(expression.Body);
		}

		/// <summary>
		/// Recursively traverses to reduce the <paramref name="expression"/> passed as such
		/// into <see cref="PropertyDependancyAttribute"/>s via
		/// <see cref="GetDependancyAttributeValues"/>, determines dependancy names:
		/// <list type="bullet">
		/// <item><see cref="MemberExpression"/>s
		/// <list type="bullet">
		/// <item>directly via <see cref="PropertyDependancyAttribute"/></item>
		/// <item>via the name of a <see cref="IMyProp"/> the member refers to</item>
		/// </list></item>
		/// <item><see cref="UnaryExpression"/>s</item>
		/// <item><see cref="BinaryExpression"/>s</item>
		/// <item><see cref="MethodCallExpression"/>s</item>
		/// <item><see cref="ConstantExpression"/>s</item>
		/// <item><see cref="ConditionalExpression"/>s</item>
		/// </list>
		/// </summary>
		/// <param name="expression">The expression to check for dependancy names</param>
		/// <returns>All property names which could be read from the expression</returns>
		/// <exception cref="ArgumentException">An encountered expression is not supported.</exception>
		private static IEnumerable<string> GetDependancyNames(Expression expression)
		{
			if (expression is MemberExpression)
			{
				MemberExpression memberExpression = expression as MemberExpression;
				// For a member reached through another member, such as a field holding a property
				// object, the outer member carries the attribute and the property value.
				if (memberExpression.Expression is MemberExpression)
					memberExpression = (MemberExpression)memberExpression.Expression;
				
				string[] names = GetDependancyAttributeValues(memberExpression.Member).ToArray();

				if (names.Length > 0)
					return names;

				if (memberExpression.Expression != null)
				{
					// This assumes the member sits on a closure or constant object; any other
					// owning expression throws an InvalidCastException here.
					object context = ((ConstantExpression)memberExpression.Expression).Value;
					
					IMyProp resolveProperty =
						(memberExpression.Member is FieldInfo
							? ((FieldInfo)memberExpression.Member).GetValue(context)
							: ((PropertyInfo)memberExpression.Member).GetValue(context, null)) as IMyProp;

					if (resolveProperty != null)
						return new[] { resolveProperty.Name };
				}
				return Enumerable.Empty<string>();
			}
			if (expression is UnaryExpression)
				return GetDependancyNames(((UnaryExpression)expression).Operand);
			if (expression is BinaryExpression)
				return GetDependancyNames(((BinaryExpression)expression).Left)
					.Concat(GetDependancyNames(((BinaryExpression)expression).Right));
			if (expression is MethodCallExpression)
				return GetDependancyAttributeValues(((MethodCallExpression)expression).Method);
			if (expression is ConstantExpression)
				return Enumerable.Empty<string>();
			if (expression is ConditionalExpression)
			{
				ConditionalExpression conditionExp = (ConditionalExpression)expression;
				return GetDependancyNames(conditionExp.Test)
					.Concat(GetDependancyNames(conditionExp.IfTrue))
					.Concat(GetDependancyNames(conditionExp.IfFalse));
			}
			// Any other node type, such as a lambda or parameter, rejects the whole expression.
			throw new ArgumentException(string.Format("Expression '{0}' not supported.", expression), nameof(expression));
		}

		/// <summary>
		/// Gets all <see cref="PropertyDependancyAttribute"/> values of <paramref name="attributeProvider"/>
		/// </summary>
		/// <param name="attributeProvider">Provider of the attributes</param>
		/// <returns>
		/// All property names provided by <see cref="PropertyDependancyAttribute"/>s
		/// </returns>
		private static IEnumerable<string> GetDependancyAttributeValues(ICustomAttributeProvider attributeProvider)
		{
			return
				attributeProvider
					.GetCustomAttributes(false)
					.OfType<PropertyDependancyAttribute>()
					.SelectMany(a => a.PropertyNames);
		}
		#endregion // Expressions

		#region Helper Classes

		/// <summary>
		/// Typesafe container that aids in supplying the needed functionallity ofr
		/// <see cref="Expression"/> and <see cref="Func{tResult}"/> members with the
		/// possiblity to implicitly convert to and from the according Expression and Function
		/// delegate types.
		/// </summary>
		/// <typeparam name="TDelegate">Type of the function delegate</typeparam>
		protected class ExpressionProp<TDelegate>
		{
			/// <summary>
			/// Initializes a new instance of the <see cref="ExpressionProp{TDelegate}"/> class.
			/// </summary>
			/// <param name="expression">Expression this property reflects</param>
			private ExpressionProp([NotNull] Expression<Func<TDelegate >> expression)
			{
				Expr = expression;
				// Compiling once at construction means evaluating ReadOnly, Enable and Visible
				// afterwards is only a delegate call.
				Compiled = expression.Compile();
			}

			/// <summary>
			/// Implicitly converts the given <paramref name="expression"/> to an
			/// <see cref="ExpressionProp{TDelegate}"/>
			/// </summary>
			/// <param name="expression">Expression to convert</param>
			/// <returns>
			/// New instance of an <see cref="ExpressionProp{TDelegate}"/> with
			/// <paramref name="expression"/> as <see cref="Expr"/> value
			/// </returns>
			public static implicit operator ExpressionProp<TDelegate>(Expression<Func<TDelegate>> expression)
			{
				// A null expression becomes a null ExpressionProp, so an absent condition makes
				// Enable and Visible true and ReadOnly fall back to NativeReadOnly.
				if (expression == null)
					return null;
				return new ExpressionProp<TDelegate>(expression);
			}

			/// <summary>
			/// Transparently converts <paramref name="expression"/> view to access the expression
			/// behind it
			/// </summary>
			/// <param name="expression">Expression view to extract expression from</param>
			/// <returns><see cref="Expr"/></returns>
			public static implicit operator Expression<Func<TDelegate>>(ExpressionProp<TDelegate> expression)
				=> expression?.Expr;

			/// <summary>
			/// The expression the view reflects
			/// </summary>
			private Expression<Func<TDelegate>> Expr { get; }

			/// <summary>
			/// Compiled function tag to access the delegate (compiler) properties of the
			/// <see cref="Expression"/>
			/// </summary>
			public Func<TDelegate> Compiled { get; }
		}
		#endregion // Helper Classes
	}
}
