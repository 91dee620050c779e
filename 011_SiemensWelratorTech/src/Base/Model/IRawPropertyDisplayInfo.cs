namespace Siemens.Welrator.Tech.Base.Model
{
	/// <summary>
	/// Interface for accessing PropertyDescriptor information.
	/// The purpose of this is to avoid accessing to UI controls at the model. 
	/// I.e. the TF05Migration should not access to any UI controls.
	/// </summary>
	internal interface IRawPropertyDisplayInfo
	{
		/// <summary>
		/// Raw descriptor data so the model can read display info without UI types.
		/// </summary>
		string Name { get; }
		string DisplayNameId { get; }
		int HelpId { get; }
		string HelpFileName { get; }
	}
}
