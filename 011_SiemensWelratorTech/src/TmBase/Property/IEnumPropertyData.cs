using System.Collections.Generic;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;

namespace Siemens.Welrator.Tech.TmBase.Property
{
	/// <summary>
	/// Interface for enum data.
	/// This is the replacement for <see cref="Siemens.Automation.Basics.DataBinding.EnumPropertyData"/>.
	/// </summary>
	public interface IEnumPropertyData
	{
		/// <summary>
		/// Get/Set the items
		/// </summary>
		IEnumerable<IEnumItem> Items { get; }
	}
}
