using System.Collections.Generic;

namespace Siemens.Welrator.Tech.TechModules.Model
{
	/// <summary>
	/// Interface for classes that can provide propertyDescriptors without an instance.
	/// </summary>
	internal interface IPropertyDescriptorProvider
	{
		/// <summary>
		/// Descriptors are split into those for block items and all others.
		/// </summary>
		IEnumerable<IPropertyDescriptor> GetPropertyDescriptorsForBlockItems();
		IEnumerable<IPropertyDescriptor> GetOtherPropertyDescriptors();
	}
}
