namespace Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport
{
	using Siemens.Automation.Basics.DataBinding;

	/// <summary>
	/// This class combines the property pair. 
	/// </summary>
	internal class NotifyPropertyPair
	{
		/// <summary>
		/// Gets the name of the property.
		/// </summary>
		/// <value>No documentation available.</value>
		public string PropertyName { get; private set; }

		/// <summary>
		/// Gets the reason to update/change the property value
		/// </summary>
		/// <value>No documentation available.</value>
		public PropertyChangedReason ChangedReason { get; private set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="NotifyPropertyPair"/> class.
		/// </summary>
		/// <param name="propertyName">Name of the property.</param>
		/// <param name="propertyChangedReason">The property changed reason.</param>
		internal NotifyPropertyPair(string propertyName, PropertyChangedReason propertyChangedReason)
		{
			PropertyName = propertyName;
			ChangedReason = propertyChangedReason;
		}

		/// <summary>
		/// Determines whether the specified object is equal to this instance regarding to the hash code.
		/// </summary>
		/// <param name="obj">The object to compare with this instance.</param>
		/// <returns>
		/// <c>true</c> if the specified object is equal to this instance; otherwise, <c>false</c>.
		/// </returns>
		public override bool Equals(object obj)
		{
			var npp = obj as NotifyPropertyPair;
			if (npp == null)
			{
				return false;
			}

			// Equality compares only the property name hash, so ChangedReason is ignored. Two
			// different names with the same hash would also count as equal.
			return npp.GetHashCode() == GetHashCode();
		}

		/// <summary>
		/// Get the unique hashcode of instance, which is equal to the property name
		/// </summary>
		/// <returns>
		/// A hash code for the current <see cref="NotifyPropertyPair"/>.
		/// </returns>
		public override int GetHashCode()
		{
			// A null PropertyName throws here, and so do Equals and any lookup that hashes the
			// pair.
			return PropertyName.GetHashCode();
		}
	}
}
