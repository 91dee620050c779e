/*
 * Exposes a property whose value comes from caller-supplied getter and setter delegates and raises
 * ValueChanged after every set. Without a setter it reports itself read-only, and its default
 * value is default(T).
 */
using System;

namespace Siemens.Welrator.Tech.TmBase.Model
{
	class TfVirtualProperty<T> : ITfProperty
	{
		public TfVirtualProperty( string name, Func<T> getValue, Action<T> setValue = null )
		{
			m_GetValue = getValue;
			m_SetValue = setValue;
			Name = name;
		}

		public string Name { get; private set; }

    	object ITfProperty.Value
		{
			get { return Value; }
			// Casts the boxed value to T, so a value of another type throws InvalidCastException.
			set { Value = (T)value; }
		}

		public T Value
		{
			get { return m_GetValue(); }
			set
			{ 
				m_SetValue(value);
				FireValueChanged();
			}
		}

		private void FireValueChanged()
		{
			if (ValueChanged != null)
			{
				ValueChanged(this, EventArgs.Empty);
			}
		}

		public event EventHandler<EventArgs> ValueChanged;

		public object DefaultValue
		{
			get { return default(T); }
		}

		public bool ReadOnly
		{
			get { return m_SetValue == null; }
		}

		public Type Type
		{
			get { return typeof(T); }
		}

		readonly Func<T> m_GetValue;
		readonly Action<T> m_SetValue;
	}
}
