using Siemens.Automation.Basics.DataBinding;

namespace Siemens.Welrator.Tech.TechModules
{
	/// <summary>
	/// Interface to describe the dependencies of a specified property
	/// </summary>
	internal interface IDependencyInfo: IDynamic
	{
		/// <summary>
		/// Names the property whose change produces ConsequenceArgs for the given reason.
		/// </summary>
		string PropertyName { get; }
		PropertyChangedReason ChangedReason { get; }
		PropertyAdapterUpdateEventArgs ConsequenceArgs { get; }
		IPropertyContainer PropertyContainer { get; }
	}
}
