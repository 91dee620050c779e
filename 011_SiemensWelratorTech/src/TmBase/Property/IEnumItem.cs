using Siemens.Automation.Basics;

namespace Siemens.Welrator.Tech.TmBase.Property
{
	/// <summary>
	/// Interface for an enum item.
	/// This is efficient than <see cref="Siemens.Automation.Basics.DataBinding.EnumItem"/>.
	/// </summary>
	public interface IEnumItem
	{
		/// <summary>
		/// Value of the enum item. This must be an Integer or a String.
		/// </summary>
		System.IConvertible Value { get; }

		/// <summary>
		/// Display text of the enum item
		/// </summary>
		MultiLanguageString Description { get; }

		/// <summary>
		/// Property indicating whether the item is a valid value or not
		/// </summary>
		bool IsValid { get; }
	}
}
