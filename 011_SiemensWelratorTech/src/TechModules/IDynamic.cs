using  Siemens.Automation.Basics.DataBinding;

namespace  Siemens.Welrator.Tech.TechModules
{
	/// <summary>
	/// Used to manage container dependency data of dynamic objects to retain version stability between different HSP versions
	/// </summary>
	internal interface IDynamic
	{
		/// <summary>
		/// Called to give the object the container whose dependency data it works on.
		/// </summary>
		void InitializePropertyContainer(IPropertyContainer propertyContainer);
	}
}
