namespace Siemens.Welrator.Tech.TmBase.Model
{
	/// <summary>
	/// Interface to support scaling in data binding for tech specific properties
	/// </summary>
	internal interface IScaledDisplayValue
	{
		/// <summary>
		/// Factor applied to the stored value to get the displayed value.
		/// </summary>
		double ScaleFactor { get; }
	}
}
