using Siemens.Automation.Basics.DataBinding;

namespace Siemens.Welrator.Tech.TmBase.DataBinding
{
	/// <summary>
	/// Interface to support the refresh of data bindings
	/// </summary>
	internal interface IRefreshSupport
	{
		/// <summary>
		/// The reason tells the binding which kind of change triggers the refresh.
		/// </summary>
		void Invalidate(PropertyChangedReason reason);
	}
}
