using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.Tech.TechModules
{
	/// <summary>
	/// Interface for checking a technological object version and hardware connection version
	/// </summary>
	internal interface ITechConsistencyCheck
	{
		/// <summary>
		/// Returns whether the object's hardware connection matches the object.
		/// </summary>
		bool IsHwConnectionConsistent(ICoreObject coreObject);
	}
}
